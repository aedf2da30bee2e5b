namespace TeldeNix
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Net.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Threading;
    using CefSharp;
    using CefSharp.Wpf;
    using TeldeNix.Hepler;
    using TeldeNix.Message;
    using TeldeNix.Model;
    using TeldeNix.Network;
    using TeldeNix.View;
    using TeldeNix.ViewModel;
    using GalaSoft.MvvmLight.Messaging;
    using IWshRuntimeLibrary;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using RestSharp;

    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window, IMediaService, IDisposable
    {
        internal static CookieVisitor CookieVisitor = new CookieVisitor();
        internal static System.Collections.ObjectModel.ObservableCollection<PrintDevice> SavedPrintList = new System.Collections.ObjectModel.ObservableCollection<PrintDevice>();
        internal static Dictionary<string, CefSharp.Cookie> CookieMap = new Dictionary<string, CefSharp.Cookie>();
        internal static Version AppVersion = new Version();
        internal static string Token = string.Empty;
        private int pingExpire;
        private DisConnectedView disConnectedView = new DisConnectedView();
        public System.Net.Sockets.Socket socketClient;

        internal CefSharp.Wpf.ChromiumWebBrowser browser;
        private System.ComponentModel.BackgroundWorker busyWorker;
        private bool isBusyRun;
        private ManualResetEvent connectDone;
        private ManualResetEvent sendDone;
        private ManualResetEvent receiveDone;
        private TeldeNix.View.SplashScreen splashScreen;
        private System.Timers.Timer pingCheckTimer;
        private BoundObject boundObject;  // js 와 통신할 핸들러
        private System.Resources.ResourceManager resourceManager;

        private string response = string.Empty;
        private string pingResponse = string.Empty;

        internal CustomDisplayPart NotificationView;

        // 화면 로딩이 끝났는지 검증하기 위함.
        private RequestHandlerCustom requestHandler;
        private int previousRequestNrWhereLoadingFinished;
        private Boolean isOnce;

        private int reConnectCounter = 0;

        private const string encryptKey = "PLACEHOLDER_SOCKET_KEY_32_BYTES!";

        public MainWindow()
        {
            InitializeComponent();

            EtcHelper.LogWrite("프로그램 시작");
            EtcHelper.LogWrite("어셈블리 프로퍼티 업데이트 되었는지 확인           " + TeldeNix.Properties.Settings.Default.IsAssemblyVersionUpdated.ToString(CultureInfo.CurrentCulture));
            if (!TeldeNix.Properties.Settings.Default.IsAssemblyVersionUpdated)
            {
                TeldeNix.Properties.Settings.Default.Upgrade();
                TeldeNix.Properties.Settings.Default.IsAssemblyVersionUpdated = true;
                TeldeNix.Properties.Settings.Default.Save();
            }

            this.resourceManager = new System.Resources.ResourceManager("kr-KR", System.Reflection.Assembly.GetExecutingAssembly());

            // 화면 로딩이 끝났는지 검증하기 위함.
            previousRequestNrWhereLoadingFinished = -1;
            isOnce = true;

            this.splashScreen = new TeldeNix.View.SplashScreen() { Topmost = false };
            this.splashScreen.Topmost = true;
            this.splashScreen.Show();

            pingExpire = 120000;
            pingResponse = "ping_120000";

            // 동기식 소켓 이벤트 발생 핸들러 초기화
            this.connectDone = new ManualResetEvent(false);
            this.sendDone = new ManualResetEvent(false);
            this.receiveDone = new ManualResetEvent(false);

            this.boundObject = new BoundObject(this);

            CefSharp.Cef.Initialize(new CefSharp.CefSettings()
            {
#if DEBUG
                RemoteDebuggingPort = 8088,
#endif
                CachePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\CEF",
                CefCommandLineArgs =
                {
                    { "disable-usb-keyboard-detect", "1" },

                    // Disable GPU acceleration
                    // gpu 버그가 있어서 포폰노트 EX21에서 흰 화면만 보이는 현상 발생
                    // gpu acceleration 기능을 비활성
                    // 맥에서 720p 대상으로 성능 테스트 해본 결과 1%의 cpu 사용 차이가 있는 것 확인
                    // https://bitbucket.org/chromiumembedded/cef/issues/1750/blank-white-screen-with-wpf-windows-forms
                    {"persist_session_cookies", "1"},

                    { @"disable-gpu-vsync", "1" },
                    { @"disable-gpu", "1" }
                }
            });

            if (busyWorker == null)
            {
                busyWorker = new System.ComponentModel.BackgroundWorker();
                busyWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
                busyWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            }

            GetinitData();

            Closing += MainWindow_Closing;
            Closed += MainWindow_Closed;
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// 바탕화면에 바로가기 만들기.
        /// </summary>
        private void CreateDesktopShortcut()
        {
            var wshShellType = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
            var shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(wshShellType);

            var shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\cynobex 주문접수.lnk");
            shortcut.TargetPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            shortcut.IconLocation = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\IxdaRix\\cynobex 주문접수\\teldeNix.ico";
            shortcut.Description = "cynobex 주문접수";
            shortcut.Save();
        }

        /// <summary>
        /// 초기 데이터 가져오기.
        /// </summary>
        private void GetinitData()
        {
            EtcHelper.LogWrite("InitData 시작");

            // 출력설정 로드
            var printList = TeldeNix.Properties.Settings.Default.PrintList;

            if (!string.IsNullOrEmpty(printList))
            {
                SavedPrintList = JsonConvert.DeserializeObject<System.Collections.ObjectModel.ObservableCollection<PrintDevice>>(printList);
            }

            EtcHelper.LogWrite("Assembly 확인");
            AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            EtcHelper.LogWrite("device 값 처리");
            TeldeNix.Properties.Settings.Default.Device =
                NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(nic => nic.GetPhysicalAddress().ToString())
                .FirstOrDefault();

            // 단말기 아이디 최초 입력여부 확인 후 빈 값일 경우 device name
            if (string.IsNullOrEmpty(TeldeNix.Properties.Settings.Default.DeviceName))
            {
                TeldeNix.Properties.Settings.Default.DeviceName = Environment.MachineName;
                TeldeNix.Properties.Settings.Default.Save();
            }

            EtcHelper.LogWrite("설치후 첫 실행인지 확인");

            // Get a subKey, view HKLM
            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IXDARIX\OBLADEX", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);

            if (subKey != null)
            {
                if (subKey.GetValueNames().Contains("TutorialReady"))
                {
                    EtcHelper.LogWrite("Tutorial is not null");
                    if (subKey.GetValue("TutorialReady").ToString() == "Y")
                    {
                        EtcHelper.LogWrite("              " + subKey.GetValue("TutorialReady").ToString());
                        TeldeNix.Properties.Settings.Default.Cookie = string.Empty;
                        TeldeNix.Properties.Settings.Default.Token = string.Empty;
                        EtcHelper.LogWrite("Properties.Settings.Default.Cookie === " + TeldeNix.Properties.Settings.Default.Cookie.ToString(CultureInfo.CurrentCulture));
                        TeldeNix.Properties.Settings.Default.Save();
                        EtcHelper.LogWrite("토큰 쿠키 초기화 완료" + TeldeNix.Properties.Settings.Default.Cookie.ToString(CultureInfo.CurrentCulture));
                    }
                }

                subKey.Close();
            }

            EtcHelper.LogWrite("쿠키 처리");
            var cookieJson = TeldeNix.Properties.Settings.Default.Cookie;
            EtcHelper.LogWrite("cookieJson === " + cookieJson);
            if (string.IsNullOrEmpty(cookieJson) == false)
            {
                CookieMap = JsonConvert.DeserializeObject<Dictionary<string, CefSharp.Cookie>>(cookieJson);
            }

            try
            {
                EtcHelper.LogWrite("REST API 호출");
                var response = NetworkClient.InitRequestRestAPI("init");

                if (response.ErrorException == null && response.ResponseStatus == ResponseStatus.Completed)
                {
                    EtcHelper.LogWrite("REST API 호출 성공~");
                }
                else
                {
                    EtcHelper.Delay(100);
                }

                if (response.Data == null)
                {
                    EtcHelper.LogWrite("REST API 호출 실패 " + response.ErrorMessage);
                    this.splashScreen.Close();
                    MessageBox.Show("cynobex 서버 연결에 실패하였습니다.", this.resourceManager.GetString("OBLADEX_Order_Caption", System.Globalization.CultureInfo.CurrentCulture));
                    return;
                }

                if (response.Data.Result.Code != 1)
                {
                    EtcHelper.LogWrite("REST API 호출 실패 " + response.Data.Result.Code.ToString(CultureInfo.CurrentCulture));
                    EtcHelper.LogWrite("REST API 호출 실패 " + response.Data.Result.Message);
                    MessageBox.Show(response.Data.Result.Message, this.resourceManager.GetString("OBLADEX_Order_Caption", System.Globalization.CultureInfo.CurrentCulture));
                    return;
                }

                Token = response.Data.Data.Token;

                TeldeNix.Properties.Settings.Default.Token = Token;
                TeldeNix.Properties.Settings.Default.Save();

                if (response.Data.Data.UpdateUrl != null)
                {
                    this.splashScreen.Close();
                    UpdateHelper.UpdateApp(response.Data.Data.UpdateUrl);
                }
                else
                {
                    CancellationToken token = new CancellationToken(false);
                    TaskScheduler scheduler = TaskScheduler.Default;
                    this.reConnectCounter = 0;
                    Task.Factory.StartNew(() =>
                    {
                        InitSocket(response);
                    }, token, TaskCreationOptions.LongRunning, scheduler);

                    pingCheckTimer?.Dispose();
                    pingCheckTimer = new System.Timers.Timer();
                    pingCheckTimer.Interval = 2000;
                    pingCheckTimer.Elapsed += PingCheckTimer_Elapsed;
                    pingCheckTimer.Start();
                }
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite(e.Message);
                EtcHelper.LogWrite(e.StackTrace);
                CuppingMessageBox.Show(e.Message);
                CuppingMessageBox.Show(e.StackTrace);
                this.splashScreen.Close();
                SendMailHelper.SynchronizationSendMail();
                throw;
            }
        }

        /// <summary>
        /// ping 날아온 20초 간격으로만 체크하던걸 2초 마다 체크하도록 변경
        /// 체크 결과 그 시간 동안 클라이언트가 응답을 받지 않을 경우 서버와 연결이 끊어진것으로 처리
        /// 재연결 시도 로직
        /// </summary>
        /// <param name="sender">sender 객체 </param>
        /// <param name="e">elapsedEventArgs</param>
        private void PingCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.pingExpire > 0)
            {
                this.pingExpire -= 2000;
            }
            else
            {
                this.Dispatcher.Invoke(
                DispatcherPriority.Normal,
                new Action(
                delegate
                {
                    (Application.Current.Resources["Locator"] as ViewModelLocator).Main.ContentWindow = this.disConnectedView;
                }));

                pingExpire = 120000;

                WakeUp();
            }
        }

        private void WakeUp()
        {
            try
            {
                if (this.reConnectCounter == 0)
                {
                    BusyStart();
                }

                if (this.reConnectCounter >= 5)
                {
                    BusyStop();
                }
                else
                {
                    var restResponse = NetworkClient.InitRequestRestAPI("wakeup");
                    if (restResponse.Data == null)
                    {
                        this.reConnectCounter++;
                    }
                    else
                    {
                        EtcHelper.LogWrite("wakeup      " + restResponse.Data.Data.ServerIp + "        " + restResponse.Data.Data.ServerPort);
                        this.connectDone = new ManualResetEvent(false);
                        this.sendDone = new ManualResetEvent(false);
                        this.receiveDone = new ManualResetEvent(false);
                        this.reConnectCounter++;
                        EtcHelper.LogWrite("재연결    " + this.reConnectCounter.ToString() + "    시도");
                        InitSocket(restResponse);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("wakeup exception : " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// wakeup 에 응답이 돌아왔을 경우 실행되는 함수
        /// 모든 내용을 초기화
        /// </summary>
        private void OKReconnect()
        {
            this.isBusyRun = false;
            this.reConnectCounter = 0;
        }

        /// <summary>
        /// 재연결 시도 실패 (5회) 되었을 경우 실행되는 함수
        /// 초기 데이터 및 Reconnect Counter 등을 초기화
        /// 재연결 Confirm Messagebox 표시
        /// </summary>
        private void BusyStop()
        {
            this.isBusyRun = false;
            this.reConnectCounter = 0;
            pingCheckTimer.Stop();
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
            {
                CuppingMessageBox.Show("cynobex 서버 연결에 실패하였습니다.\n재연결하시겠습니까?");
            }));
            pingCheckTimer.Start();
            WakeUp();
        }

        /// <summary>
        /// 재연결 처리 작업 쓰레드 재시작
        /// </summary>
        private void BusyStart()
        {
            this.isBusyRun = true;
            busyWorker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            while (this.isBusyRun)
            {
                (Application.Current.Resources["Locator"] as ViewModelLocator).Main.BusyIndicatorVisibility = System.Windows.Visibility.Visible;
                (Application.Current.Resources["Locator"] as ViewModelLocator).Main.BusyIndicatorAngle++;
                Thread.Sleep(1);
                if ((Application.Current.Resources["Locator"] as ViewModelLocator).Main.BusyIndicatorAngle == 360)
                {
                    (Application.Current.Resources["Locator"] as ViewModelLocator).Main.BusyIndicatorAngle = 0;
                }
            }
        }

        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            (Application.Current.Resources["Locator"] as ViewModelLocator).Main.BusyIndicatorVisibility = System.Windows.Visibility.Collapsed;
            this.busyWorker.Dispose();
        }

        private static void PrintOrder(ZallevanOrder order)
        {
            EtcHelper.LogWrite("프린트 호출");
            foreach (var value in SavedPrintList)
            {
                var port = value.Port;
                var braurate = value.BrauRate;

                if (TeldeNix.Properties.Settings.Default.PrintType == 0)
                {
                    if (order.ReceptionNo.IndexOf("배달", StringComparison.CurrentCulture) != -1)
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(4, order), port, braurate);
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(5, order), port, braurate);
                    }
                    else
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(1, order), port, braurate);
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(2, order), port, braurate);
                    }
                }
                else if (TeldeNix.Properties.Settings.Default.PrintType == 1)
                {
                    if (order.ReceptionNo.IndexOf("배달", StringComparison.CurrentCulture) != -1)
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(10, order), port, braurate);
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(11, order), port, braurate);
                    }
                    else
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(7, order), port, braurate);
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(8, order), port, braurate);
                    }
                }
                else if (TeldeNix.Properties.Settings.Default.PrintType == 2)
                {
                    if (order.ReceptionNo.IndexOf("배달", StringComparison.CurrentCulture) != -1)
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(6, order), port, braurate);
                    }
                    else
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(3, order), port, braurate);
                    }
                }
                else if (TeldeNix.Properties.Settings.Default.PrintType == 3)
                {
                    if (order.ReceptionNo.IndexOf("배달", StringComparison.CurrentCulture) != -1)
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(12, order), port, braurate);
                    }
                    else
                    {
                        PrintHelper.PrintOut(EtcHelper.SetPrintFormat(9, order), port, braurate);
                    }
                }
            }
        }

        private bool CheckReceiveData(string input)
        {
            try
            {
                EtcHelper.LogWrite("CheckReceiveData " + input);
                if (input.IndexOf(pingResponse, StringComparison.CurrentCulture) >= 0)
                {
                    input = input.Replace(pingResponse, "");
                    int tempValue;
                    if (Int32.TryParse(pingResponse.Substring(5, pingResponse.Length - 5), out tempValue))
                    {
                        pingExpire = tempValue;
                    }
                    else
                    {
                        EtcHelper.LogWrite("int32 파싱 실패             결과물 : " + pingResponse.Substring(5, pingResponse.Length - 5));
                    }
                }

                return EtcHelper.IsValidJson(Decrypt256(input, encryptKey));
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite("CheckReceiveData        " + e.Message);
                return false;
            }
        }

        public void PlayAlarmSound(float volumn)
        {
            try
            {
                var soundURI = "";
                switch (TeldeNix.Properties.Settings.Default.SoundIndex)
                {
                    case "1":
                        {
                            soundURI = AppDomain.CurrentDomain.BaseDirectory + "Asset\\알림음1.wav";
                            break;
                        }
                    case "2":
                        {
                            soundURI = AppDomain.CurrentDomain.BaseDirectory + "Asset\\알림음2.wav";
                            break;
                        }
                    case "3":
                        {
                            soundURI = AppDomain.CurrentDomain.BaseDirectory + "Asset\\알림음3.wav";
                            break;
                        }
                    default:
                        break;
                }

                if ((Application.Current.Resources["Locator"] as ViewModelLocator).Setting != null)
                {
                    (Application.Current.Resources["Locator"] as ViewModelLocator).Setting.SoundUri = new System.Uri(soundURI);
                }

                mediaPlayer.Volume = System.Convert.ToDouble(volumn);

                mediaPlayer.Play();
            }
            catch (Exception e)
            {
                CuppingMessageBox.Show(e.Message);
                SendMailHelper.SynchronizationSendMail();
                throw;
            }
        }

        public void InitBrowser(Uri url)
        {
            this.requestHandler = new RequestHandlerCustom();

            this.browser = new ChromiumWebBrowser();
            this.browser.RequestHandler = this.requestHandler;
            this.browser.MenuHandler = new CustomMenuHandler();

            this.browser.BrowserSettings.ApplicationCache = CefState.Enabled;
            this.browser.RegisterJsObject("boundObject", boundObject, camelCaseJavascriptNames: true);

            RenderOptions.SetBitmapScalingMode(this.browser, BitmapScalingMode.HighQuality);

            CefSharp.ICookieManager mgr = CefSharp.Cef.GetGlobalCookieManager();

            var burl = url.ToString();

            foreach (var x in CookieMap)
            {
                if (x.Key.Equals("posAl", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    if (string.IsNullOrEmpty(x.Value.Expires.ToString()) != true)
                    {
                        if (DateTime.Compare(System.Convert.ToDateTime(x.Value.Expires.ToString(), CultureInfo.CurrentCulture), DateTime.Now) > 0)
                        {
                            CefSharp.Cookie newCookie = new CefSharp.Cookie()
                            {
                                HttpOnly = x.Value.HttpOnly,
                                Name = x.Value.Name,
                                Value = x.Value.Value,
                                LastAccess = x.Value.LastAccess,
                                Expires = x.Value.Expires,
                                Domain = x.Value.Domain,
                                Path = x.Value.Path,
                                Secure = x.Value.Secure
                            };

                            mgr.SetCookieAsync(burl, newCookie);
                        }
                    }
                }
            }

            this.browser.Address = burl;

            this.browser.BorderBrush = Brushes.Black;
            this.browser.BorderThickness = new Thickness(1, 1, 1, 1);

            this.webBody.Children.Add(this.browser);

            // 화면 로딩이 끝났는지 검증하기 위함.
            this.browser.FrameLoadEnd += (sender, e) =>
            {
                CefSharp.Cef.GetGlobalCookieManager().VisitAllCookies(CookieVisitor);
            };

            // Get a subKey, view HKLM
            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IXDARIX\OBLADEX", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);

            if (subKey != null)
            {
                if (subKey.GetValueNames().Contains("TutorialReady"))
                {
                    EtcHelper.LogWrite("tutorialApp 표시");
                    if (subKey.GetValue("TutorialReady").ToString() == "Y")
                    {
                        subKey.SetValue("TutorialReady", "N");
                    }
                }

                subKey.Close();
            }

            this.browser.LoadingStateChanged += (sender, e) =>
            {
                // 첫 실행시 로그인화면이 깜빡이는 부분을 가려주기 위해
                // 해당 페이지가 완전 로드될때까지 기다린 후 스플래시 화면을 닫고 튜토리얼 시작을 알림
                if (e.IsLoading == false && this.previousRequestNrWhereLoadingFinished < this.requestHandler.NrOfCalls)
                {
                    if (isOnce == true)
                    {
                        isOnce = false;
                    }
                    else
                    {
                        this.Dispatcher.Invoke(
                           DispatcherPriority.Normal,
                           new Action(
                           delegate
                           {
                               this.splashScreen.Close();
                           }));
                        Messenger.Default.Send<TutorialStartMessage>(new TutorialStartMessage { CanStart = true });
                    }
                }
            };
        }

        private static string AESEncrypt256(string Input, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] IV = new byte[16];

            Buffer.BlockCopy(keyBytes, 0, IV, 0, 16);

            RijndaelManaged aes = new RijndaelManaged();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = keyBytes;
            aes.IV = IV;

            var encrypt = aes.CreateEncryptor(aes.Key, aes.IV);
            byte[] xBuff = null;

            using (var ms = new System.IO.MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encrypt, CryptoStreamMode.Write))
                {
                    byte[] inputBytes = Encoding.UTF8.GetBytes(Input);
                    cs.Write(inputBytes, 0, inputBytes.Length);
                }

                xBuff = ms.ToArray();
            }

            aes.Dispose();
            return Convert.ToBase64String(xBuff);
        }

        private static string Decrypt256(string Input, string key)
        {
            RijndaelManaged aes = new RijndaelManaged();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] IV = new byte[16];

            Buffer.BlockCopy(keyBytes, 0, IV, 0, 16);

            aes.Key = keyBytes;
            aes.IV = IV;

            var decrypt = aes.CreateDecryptor();
            byte[] xBuff = null;

            using (var ms = new System.IO.MemoryStream())
            {
                using (var cs = new CryptoStream(ms, decrypt, CryptoStreamMode.Write))
                {
                    byte[] inputBytes = Convert.FromBase64String(Input);
                    cs.Write(inputBytes, 0, inputBytes.Length);
                }

                xBuff = ms.ToArray();
            }

            aes.Dispose();
            return Encoding.UTF8.GetString(xBuff);
        }

        public void Play()
        {
            this.mediaPlayer.Play();
        }
        public void Volume(double vol)
        {
            this.mediaPlayer.Volume = vol;
        }
        public void Pause()
        {
            throw new NotSupportedException();
        }
        public void Stop()
        {
            throw new NotSupportedException();
        }

        public void Rewind()
        {
            throw new NotSupportedException();
        }

        public void FastForward()
        {
            throw new NotSupportedException();
        }

        public void Signout()
        {
            try
            {
                // 로그아웃 직접 클릭했을 경우에도 로그 아웃된 상태에서 화면에서 입력한 값이 그대로 나타나므로 로그아웃시 뷰모델에서 ip정보 값 초기화
                (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator).Setting.settingView = null;
                CookieMap = new Dictionary<string, CefSharp.Cookie>();
                var cookieJson = JsonConvert.SerializeObject(CookieMap);
                TeldeNix.Properties.Settings.Default.Cookie = cookieJson;
                TeldeNix.Properties.Settings.Default.Save();
                socketClient.Disconnect(false);
                CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync("", "");
                this.connectDone = new ManualResetEvent(false);
                this.sendDone = new ManualResetEvent(false);
                this.receiveDone = new ManualResetEvent(false);
                (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator).Main.SettingButtonVisibility = Visibility.Hidden;
                GetinitData();
            }
            catch (Exception)
            {
                SendMailHelper.SynchronizationSendMail();
                throw;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.connectDone.Dispose();
                this.receiveDone.Dispose();
                this.sendDone.Dispose();
                this.socketClient.Dispose();
                this.browser.Dispose();
                this.pingCheckTimer.Dispose();
            }
        }

        /// <summary>
        /// 마우스 왼쪽 버튼으로 창을 끌어 이동
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void InitSocket(IRestResponse<InitResponse> response)
        {
            try
            {
                if (socketClient != null)
                {
                    socketClient.Close();
                }

                if (response.Data != null)
                {
                    IPEndPoint serverEndPoint = new IPEndPoint(IPAddress.Parse(response.Data.Data.ServerIp), Convert.ToInt32(response.Data.Data.ServerPort, CultureInfo.CurrentCulture));
                    socketClient = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, ProtocolType.Tcp);
                    socketClient.SendTimeout = 2000;
                    socketClient.ReceiveTimeout = 2000;
                    socketClient.BeginConnect(serverEndPoint, new AsyncCallback(ConnectCallback), socketClient);
                    this.connectDone.WaitOne();

                    var sData = AESEncrypt256("{\"token\":\"" + Token + "\",\"action\":\"INIT\",\"deviceID\":\"" + TeldeNix.Properties.Settings.Default.Device + "\",\"deviceName\":\"" + TeldeNix.Properties.Settings.Default.DeviceName + "\"}", encryptKey);

                    Send(socketClient, sData);
                    this.sendDone.WaitOne();

                    this.Dispatcher.Invoke(
                        DispatcherPriority.Normal,
                        new Action(
                        delegate
                        {
                            this.InitBrowser(new Uri(response.Data.Data.HomeUrl));
                        }));

                    Receive(socketClient);
                    this.receiveDone.WaitOne();
                }
            }
            catch (SocketException e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite(e.Message);
                CuppingMessageBox.Show(e.Message);
                SendMailHelper.SynchronizationSendMail();

                throw;
            }
        }

        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            Console.WriteLine(string.Format(CultureInfo.CurrentCulture, "validateCertificate: {0}", sslPolicyErrors));
            return false;
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                System.Net.Sockets.Socket client = (System.Net.Sockets.Socket)ar.AsyncState;
                client.EndConnect(ar);

                (Application.Current.Resources["Locator"] as ViewModelLocator).Main.ContentWindow = null;
                this.connectDone.Set();

                this.OKReconnect();
            }
            catch (SocketException e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
                this.pingExpire = 0;
                this.connectDone.Set();
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
                EtcHelper.LogWrite("Socket", e.StackTrace);
                throw;
            }
        }

        private void Send(System.Net.Sockets.Socket client, String data)
        {
            byte[] byteData = Encoding.UTF8.GetBytes(data);
            client.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), client);
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                System.Net.Sockets.Socket client = (System.Net.Sockets.Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                client.EndSend(ar);

                // Signal that all bytes have been sent.
                this.sendDone.Set();
            }
            catch (SocketException e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void Receive(System.Net.Sockets.Socket client)
        {
            try
            {
                StateObject state = new StateObject();
                state.workSocket = client;

                client.BeginReceive(
                state.buffer,
                0,
                256,
                SocketFlags.None,
                new AsyncCallback(ReceiveCallback),
                state);
            }
            catch (SocketException e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
            }
            catch (Exception e)
            {
                CuppingMessageBox.Show(e.Message);
                throw;
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;

                System.Net.Sockets.Socket client = state.workSocket;

                if (client.Connected == true)
                {
                    int bytesRead = client.EndReceive(ar);

                    if (bytesRead > 0 && bytesRead < 256)
                    {
                        state.sb.Append(Encoding.UTF8.GetString(state.buffer, 0, bytesRead));

                        this.response = state.sb.ToString();

                        if (this.response.StartsWith("ping", StringComparison.CurrentCulture))
                        {
                            this.pingResponse = response;
                            int tempValue;
                            if (Int32.TryParse(this.response.Substring(5, this.response.Length - 5), out tempValue))
                            {
                                this.pingExpire = tempValue;
                            }
                            else
                            {
                                EtcHelper.LogWrite("int32 파싱 실패             결과물 : " + this.response.Substring(5, this.response.Length - 5));
                            }

                            state.sb = new StringBuilder();
                        }
                        else
                        {
                            if (CheckReceiveData(this.response))
                            {
                                EtcHelper.LogWrite("json 수신 완료");
                                state.sb = new StringBuilder();
                                ReceiveDataNext(this.response);
                            }
                            else
                            {
                                // 나뉘어 도착한 앞부분은 다음 수신과 이어 붙인다
                                EtcHelper.LogWrite("파서 에러 ");
                            }
                        }

                        state.buffer = new byte[256];

                        client.BeginReceive(
                            state.buffer,
                            0,
                            256,
                            SocketFlags.None,
                            new AsyncCallback(ReceiveCallback),
                            state);
                    }
                    else if (bytesRead == 256)
                    {
                        state.sb.Append(Encoding.UTF8.GetString(state.buffer, 0, bytesRead));

                        this.response = state.sb.ToString();

                        if (CheckReceiveData(response))
                        {
                            Console.WriteLine("수신됨 : " + response);
                            state.sb = new StringBuilder();
                            state.buffer = new byte[256];

                            ReceiveDataNext(this.response);
                        }
                        else
                        {
                            Console.WriteLine("수신 안됨");
                        }

                        client.BeginReceive(
                        state.buffer,
                        0,
                        256,
                        SocketFlags.None,
                        new AsyncCallback(ReceiveCallback),
                        state);
                    }
                    else
                    {
                        if (state.sb.Length > 1)
                        {
                            this.response = state.sb.ToString();
                        }

                        this.receiveDone.Set();
                        if (SocketExtensions.IsConnected(client) == false)
                        {
                            this.pingExpire = 0;
                        }
                    }
                }
                else
                {
                    this.receiveDone.Set();
                }
            }
            catch (SocketException e)
            {
                EtcHelper.LogWrite("Socket", e.Message);
                EtcHelper.LogWrite("Socket", e.StackTrace);
                if (SocketExtensions.IsConnected(socketClient) == true)
                {
                    this.socketClient.Disconnect(false);
                }

                this.pingExpire = 0;
                this.receiveDone.Set();
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite(e.Message);
                EtcHelper.LogWrite(e.StackTrace);
                SendMailHelper.SynchronizationSendMail();
                throw;
            }
        }

        // JSON 정보 받은 후 처리
        private void ReceiveDataNext(string encryptData)
        {
            if (encryptData.IndexOf(pingResponse, StringComparison.CurrentCulture) >= 0)
            {
                encryptData = encryptData.Replace(pingResponse, "");
                int tempValue;
                if (Int32.TryParse(this.pingResponse.Substring(5, this.pingResponse.Length - 5), out tempValue))
                {
                    this.pingExpire = tempValue;
                }
                else
                {
                    EtcHelper.LogWrite("int32 파싱 실패             결과물 : " + pingResponse.Substring(5, pingResponse.Length - 5));
                }
            }

            var decryptData = Decrypt256(encryptData, encryptKey);

            EtcHelper.LogWrite("json receive : " + decryptData);

            var order = Newtonsoft.Json.JsonConvert.DeserializeObject<ZallevanOrder>(decryptData);

            if (order.Action.Equals("ACTIVE", StringComparison.CurrentCulture))
            {
                (System.Windows.Application.Current.Resources["Locator"] as ViewModelLocator).Main.SettingButtonVisibility = Visibility.Visible;
                EtcHelper.LogWrite("ACTIVE 수신 완료" +
                    "    가게 아이디 : " + order.StoreID +
                    " 가게이름 : " + order.StoreName +
                    " 가게 전화번호 : " + order.StorePhone +
                    " 로그인 아이디 : " + order.CompanyLoginId);

                MailContent.StoreID = order.StoreID;
                MailContent.StoreName = order.StoreName;
                MailContent.StoreTelNumber = order.StorePhone;
                MailContent.OwnerID = order.CompanyLoginId;
            }
            else if (order.Action.Equals("ORDER", StringComparison.CurrentCulture))
            {
                this.Dispatcher.Invoke(
                DispatcherPriority.Normal,
                new Action(
                delegate
                {
                    try
                    {
                        uint winid;
                        NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out winid);
                        Process p = Process.GetProcessById((int)winid);
                        EtcHelper.LogWrite("Active", "현재 프로세서 USING win32                             " + p.MainModule.FileName);
                    }
                    catch (Exception ex)
                    {
                        EtcHelper.LogWrite("Active", "USING win32 왜 죽어?                        " + ex.Message);
                    }

                    var tempVolumn = (float)(TeldeNix.Properties.Settings.Default.Volumn / 10d);
                    PlayAlarmSound(tempVolumn);
                    this.ShowInTaskbar = true;
                    EtcHelper.LogWrite("Active", "주문 들어옴                             " + (Application.Current.Resources["Locator"] as ViewModelLocator).Main.IsMainWindowActive.ToString(CultureInfo.CurrentCulture) + "                                 " + IsActive.ToString(CultureInfo.CurrentCulture));

                    try
                    {
                        uint winid;
                        NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out winid);

                        Process p = Process.GetProcessById((int)winid);
                        if ((p.ProcessName.Contains("TeldeNix") || p.ProcessName.Contains("cynobex")))
                        {
                            EtcHelper.LogWrite("Active", p.ProcessName);
                            EtcHelper.LogWrite(p.ProcessName);
                        }
                        else
                        {
                            if (this.NotificationView == null)
                            {
                                this.NotificationView = new CustomDisplayPart() { Topmost = true };
                                this.NotificationView.Show();
                            }
                            else
                            {
                                this.NotificationView.Close();
                                Thread.Sleep(20);
                                this.NotificationView = new CustomDisplayPart() { Topmost = true };
                                this.NotificationView.Show();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        EtcHelper.LogWrite("Active", ex.Message);
                        EtcHelper.LogWrite(ex.Message);

                        if (this.NotificationView == null)
                        {
                            this.NotificationView = new CustomDisplayPart() { Topmost = true };
                            this.NotificationView.Show();
                        }
                        else
                        {
                            this.NotificationView.Close();
                            Thread.Sleep(20);
                            this.NotificationView = new CustomDisplayPart() { Topmost = true };
                            this.NotificationView.Show();
                        }
                    }
                }));

                return;
            }
            else if (order.Action.Equals("PRINT", StringComparison.CurrentCulture) && SavedPrintList.Count > 0)
            {
                if (order.Products == null)
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                    delegate
                    {
                        CuppingMessageBox.Show("Products가 Null 입니다.");
                    }));
                }
                else
                {
                    PrintOrder(order);
                }
            }
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (SocketExtensions.IsConnected(socketClient) == true)
                {
                    this.socketClient.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                }

                var cookieJson = JsonConvert.SerializeObject(CookieMap);

                TeldeNix.Properties.Settings.Default.Cookie = cookieJson;
                TeldeNix.Properties.Settings.Default.Save();

                Cef.Shutdown();
            }
            catch (Exception)
            {
                ;
            }
        }

        public void SetActivate()
        {
            if ((Application.Current.Resources["Locator"] as ViewModelLocator).Main.ThisWindowState == WindowState.Minimized)
            {
                (Application.Current.Resources["Locator"] as ViewModelLocator).Main.ThisWindowState = WindowState.Normal;
            }

            this.mainWindow.Activate();
            this.mainWindow.Topmost = true;
            this.mainWindow.Topmost = false;
            this.mainWindow.Focus();
        }
    }
}
