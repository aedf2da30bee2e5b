/*
 * Runs an updater window that, on load, ends running copies of the program, reads a download URL
 * from UpdateArg.txt and downloads either an .exe or a .zip with WebClient while a progress bar
 * follows it. The completion handler picks the install step: an .exe replaces the program's main
 * executable, while a .zip is extracted to a staging folder and copied file by file over the
 * install folder. The is64bitOS flag and updateFileName, both set at load, are shared with those
 * steps, which then start the program and shut the updater down.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using ApplicationUpdater.Helper;
using Ionic.Zip;

namespace ApplicationUpdater
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Last path segment of the download URL; picks the exe or zip branch and, for zips, names
        /// the downloaded file that ZipUpdate opens.
        /// </summary>
        string updateFileName;
        /// <summary>
        /// Chooses between ProgramFilesX86 and ProgramFiles as the install root in every later
        /// step.
        /// </summary>
        bool is64bitOS;

        /// <summary>
        /// Initializes a new instance of the MainWindow class.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();

            // The update work starts in Loaded, so the window and its progress bar exist before
            // downloading begins.
            Loaded += this.MainWindow_Loaded;
        }

        /// <summary>
        /// 로드시 cynobex.exe 프로세스 킬
        /// </summary>
        /// <param name="sender">
        ///     이벤트발생주체
        /// </param>
        /// <param name="e">
        ///     이벤트 객체
        /// </param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Every process with either name is killed before downloading, so the files they hold
            // can be overwritten later.
            Process[] processes = Process.GetProcessesByName("TeldeNix");
            Process[] processes2 = Process.GetProcessesByName("cynobex 주문접수");
            foreach (Process p in processes) 
            {
                EtcHelper.LogWrite("있으면 킬");
                p.Kill();
            }

            foreach (Process p in processes2)
            {
                EtcHelper.LogWrite("있으면 킬");
                p.Kill();
            }

            if (Environment.Is64BitOperatingSystem)
            {
                this.is64bitOS = true;
            }
            else
            {
                this.is64bitOS = false;
            }

            // UpdateArg.txt is read from this folder: first line the download URL, second line a
            // version, which is only checked for being non-empty.
            string startupPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\";

            if (File.Exists(startupPath + "UpdateArg.txt"))
            {
                TextReader txt = File.OpenText(startupPath + "UpdateArg.txt");
                string updateUrl = txt.ReadLine();
                string updateVersion = txt.ReadLine();

                txt.Dispose();
                // A missing second line makes ReadLine return null, which this check catches; the
                // window then stays open with no download started.
                if (string.IsNullOrEmpty(updateUrl) || string.IsNullOrEmpty(updateVersion))
                {
                    MessageBox.Show("UpdateArg 파일에 문제가 발생했습니다.");
                    return;
                }
                else
                {
                    // The Uri constructor throws on a URL that is not a valid absolute address,
                    // and nothing here catches it.
                    System.Uri uri = new System.Uri(updateUrl);
                    // Takes the text after the last slash; e.g. a URL ending in "/pkg.zip" gives
                    // "pkg.zip". With no slash, LastIndexOf returns -1 and the whole string is
                    // kept.
                    this.updateFileName = updateUrl.Substring(updateUrl.LastIndexOf("/") + 1, updateUrl.Length - updateUrl.LastIndexOf("/") - 1);
                    // The "exe" test runs first, so a name containing both strings takes the exe
                    // path; a name containing neither starts no download.
                    if (updateFileName.Contains("exe"))
                    {
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFileCompleted += new AsyncCompletedEventHandler(WebClient_DownloadFileCompleted);
                            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(WebClient_DownloadProgressChanged);
                            // The exe is always saved under the fixed name TeldeNixToUpdate.exe,
                            // which is the path Update copies from.
                            client.DownloadFileAsync(uri, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\" + "TeldeNixToUpdate.exe");
                        }
                    }
                    else if (updateFileName.Contains("zip"))
                    {
                        using (WebClient client = new WebClient())
                        {
                            client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.WebClient_DownloadZipFileCompleted);
                            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.WebClient_DownloadProgressChanged);
                            // The zip keeps its own name, which ZipUpdate rebuilds from
                            // updateFileName.
                            client.DownloadFileAsync(uri, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\" + updateFileName);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("UpdateArg.txt 파일이 없습니다.");
            }
        }

        /// <summary>
        /// 다운로드 퍼센트에 따라 프로그레스바의 value 갱신
        /// </summary>
        /// <param name="sender">
        ///     이벤트발생주체
        /// </param>
        /// <param name="e">
        ///     이벤트 객체
        /// </param>
        void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100 as bytes arrive.
            this.progressbar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// TeldeNixToUpdate.exe 파일 다운로드가 완료되었을때 이벤트
        /// </summary>
        /// <param name="sender">
        ///     이벤트발생주체
        /// </param>
        /// <param name="e">
        ///     이벤트 객체
        /// </param>
        void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On failure or cancel the updater logs, shows a message and stays open without
            // installing.
            if (DownloadFailed(e))
            {
                return;
            }

            Update();
        }

        /// <summary>
        /// 압축파일 다운로드 완료 되었을때 이벤트
        /// </summary>
        /// <param name="sender">
        ///     이벤트발생주체
        /// </param>
        /// <param name="e">
        ///     이벤트 객체
        /// </param>
        void WebClient_DownloadZipFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFailed(e))
            {
                return;
            }

            EtcHelper.LogWrite("다운로드 완료");
            this.ZipUpdate();
        }

        /// <summary>
        /// 다운로드가 실패했거나 취소되었으면 로그를 남기고 알린다.
        /// </summary>
        /// <param name="e">
        ///     다운로드 완료 이벤트 객체
        /// </param>
        /// <returns>
        ///     실패했거나 취소되었으면 true
        /// </returns>
        private static bool DownloadFailed(AsyncCompletedEventArgs e)
        {
            // A download counts as successful only when there is no error and it was not
            // cancelled.
            if (e.Error == null && !e.Cancelled)
            {
                return false;
            }

            // A cancel without an error has a null Error, so the null-conditional leaves only the
            // prefix in the log.
            EtcHelper.LogWrite("다운로드 실패 " + e.Error?.Message);
            MessageBox.Show("업데이트 파일 다운로드에 실패했습니다.");
            return true;
        }

        /// <summary>
        /// 다운로드한 TeldeNixToUpdate.exe 파일을 cynobex 주문접수.exe로 덮어쓰기 후 실행후 자식프로그램 종료.
        /// </summary>
        private void Update()
        {
            // The exe path needs the install folder to exist; when it is missing, only an error
            // box is shown, and the updater still shuts down below.
            if (this.is64bitOS)
            {
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수"))
                {
                    // Overwrite is true, so an existing executable is replaced by the downloaded
                    // one.
                    File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\TeldeNixToUpdate.exe", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe", true);

                    // 64비트 윈도우라면
                    Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe");
                }
                else
                {
                    MessageBox.Show("오류");
                }
            }
            else
            {
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수"))
                {
                    File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\TeldeNixToUpdate.exe", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe", true);
                    Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe");
                }
                else
                {
                   MessageBox.Show("오류");
                }
            }

            // Both update paths end here, whether or not the copy happened.
            Application.Current.MainWindow.Close();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 다운로드 완료한 압축파일의 압축을 풀고 파일을 덮어씌운 후 프로그램 실행 후 자식프로그램 종료
        /// </summary>
        private void ZipUpdate()
        {
            // When the downloaded zip is missing, extraction is skipped entirely, but cleanup and
            // relaunch below still run.
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\" + updateFileName))
            {
                try
                {
                    EtcHelper.LogWrite("폴더 위치 확인");

                    // Zip의 인코딩 방식
                    Encoding zipEncoding = Encoding.GetEncoding("IBM437");

                    // 한글인코딩 방식.
                    Encoding hangul = Encoding.GetEncoding("euc-kr");

                    // The staging folder is cleared before use so files from an earlier update are
                    // not copied again. Attributes are reset to Normal first because
                    // Directory.Delete fails on read-only files.
                    if (!Directory.Exists(@"C:\IxdaRix\TeldeNixUpdate\"))
                    {
                        Directory.CreateDirectory(@"C:\IxdaRix\TeldeNixUpdate\");
                    }
                    else
                    {
                        DirectoryInfo d = new DirectoryInfo(@"C:\IxdaRix\TeldeNixUpdate\");
                        foreach (var item in d.GetFiles("*.*", SearchOption.AllDirectories))
                        {
                            item.Attributes = FileAttributes.Normal;
                        }

                        // Deleting leaves no staging folder, which the check before extraction
                        // creates again.
                        Directory.Delete(@"C:\IxdaRix\TeldeNixUpdate\", true);
                    }

                    using (ZipFile zip = new ZipFile(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TeldeNix\" + updateFileName))
                    {
                        try
                        {
                            // Only the first matching process is killed, so its locked files can
                            // be replaced by the copy below.
                            Process[] processes = Process.GetProcessesByName("cynobex 주문접수");
                            if (processes.Length != 0)
                            {
                                EtcHelper.LogWrite("있으면 킬");
                                processes.First().Kill();
                            }

                            if (!Directory.Exists(@"C:\IxdaRix\TeldeNixUpdate\"))
                            {
                                Directory.CreateDirectory(@"C:\IxdaRix\TeldeNixUpdate\");
                            }

                            EtcHelper.LogWrite("압축 풀기");
                            // Each entry name is turned back into the raw bytes the code page 437
                            // decoding produced, then decoded as EUC-KR, so Korean file names
                            // extract with their intended characters.
                            foreach (ZipEntry entry in zip.Entries.ToList())
                            {
                                // 원래의 ASCII코드로 변경한 바이트배열을 생성한다
                                byte[] tempBytes = zipEncoding.GetBytes(entry.FileName);

                                // 바이트 배열을 한글로 인코딩한다
                                string hangulFileName = hangul.GetString(tempBytes);

                                // 수정한 파일명을 세팅해준다
                                entry.FileName = hangulFileName;

                                // Entries extract relative to the staging folder, keeping their
                                // sub-folder layout.
                                entry.Extract(@"C:\IxdaRix\TeldeNixUpdate", ExtractExistingFileAction.OverwriteSilently);
                            }

                            // Created without a trailing backslash so that FullName.Length + 1
                            // below skips exactly one separator; e.g.
                            // "...\TeldeNixUpdate\sub\a.dll" yields "sub\a.dll".
                            DirectoryInfo diUpdate = new DirectoryInfo(@"C:\IxdaRix\TeldeNixUpdate");
                            if (this.is64bitOS)
                            {
                                EtcHelper.LogWrite("64bit OS 입니다.");
                            }

                            string installPath = Environment.GetFolderPath(this.is64bitOS ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\";
                            foreach (FileInfo fi in diUpdate.GetFiles("*.*", SearchOption.AllDirectories))
                            {
                                // 하위 폴더의 파일은 같은 하위 폴더로 복사
                                string name = fi.FullName.Substring(diUpdate.FullName.Length + 1);
                                EtcHelper.LogWrite(name + "복사");
                                EtcHelper.LogWrite(installPath + name);
                                // Sub-folders missing from the install folder are created before
                                // each copy, since File.Copy does not create directories.
                                Directory.CreateDirectory(Path.GetDirectoryName(installPath + name));
                                // Every staged file is copied with overwrite, with no check of
                                // whether it differs from the installed one.
                                File.Copy(fi.FullName, installPath + name, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are logged at both levels and rethrown, so a failed
                            // extraction or copy ends here without the relaunch below.
                            EtcHelper.LogWrite(ex.Message);
                            throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    EtcHelper.LogWrite(ex.Message);
                    throw;
                }
            }

            EtcHelper.LogWrite("업데이터 닫기");

            // The staging folder is removed after installing, with read-only flags cleared first
            // so the recursive delete succeeds.
            DirectoryInfo updateDirectory = new DirectoryInfo(@"C:\IxdaRix\TeldeNixUpdate\");
            if (updateDirectory.Exists)
            {
                foreach (var item in updateDirectory.GetFiles("*.*", SearchOption.AllDirectories))
                {
                    item.Attributes = FileAttributes.Normal;
                }

                Directory.Delete(@"C:\IxdaRix\TeldeNixUpdate\", true);
            }
            
            try
            {
                // Any copy started since the earlier kill is stopped so that only the instance
                // launched below runs.
                Process[] processes = Process.GetProcessesByName("cynobex 주문접수");
                if (processes.Length != 0)
                {
                    EtcHelper.LogWrite("있으면 킬");
                    processes.First().Kill();
                }

                if (this.is64bitOS)
                {
                    EtcHelper.LogWrite(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe" + "실행");
                    // 64비트 윈도우라면
                    Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe");
                }
                else
                {
                    EtcHelper.LogWrite(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe" + "실행");
                    Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\cynobex 주문접수.exe");
                }
            }
            catch (Exception ex)
            {
                EtcHelper.LogWrite(ex.Message);
                MessageBox.Show("프로그램 실행에 실패했습니다.");
            }

            Application.Current.MainWindow.Close();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 파일이 사용 중인지 체크
        /// </summary>
        /// <param name="path">
        ///     확인하고자 하는 파일 경로
        /// </param>
        /// <returns>
        ///     true : 사용자가 사용할 수 있는 상태
        ///     false : 해당 프로그램만 사용할 수 있는 상태
        /// </returns>
        public static bool IsAccessAble(string path)
        {
            // Opens the file for read-write with FileShare.None, which fails while another handle
            // has it open. FileNotFoundException derives from IOException, so a missing file also
            // yields false; other exceptions propagate.
            FileStream stream = null;

            try
            {
                stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// 해당 파일이 최신 버전인 체크하는 함수
        /// </summary>
        /// <param name="updateFileInfo">
        ///     다운로드 경로에 위치한 파일
        /// </param>
        /// <param name="is64">
        ///     64비트인지 확인하는 변수
        /// </param>
        /// <returns>
        ///     true : 기존 파일이 없거나 기존파일과 업데이트 하고자 하는 해당파일이 다른경우.
        ///     false : 기존파일과 업데이트 하고자 하는 해당파일이 같은 경우.
        /// </returns>
        private static bool CheckUpdateFile(FileInfo updateFileInfo, bool is64)
        {
            // On 64-bit, an installed file counts as current only when both its size and its UTC
            // last-write time match the candidate; any difference, or no installed file, returns
            // true.
            if (is64)
            {
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\" + updateFileInfo.Name))
                {
                    FileInfo curfileInfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\IxdaRix\cynobex 주문접수\" + updateFileInfo.Name);
                    if (curfileInfo.Length.Equals(updateFileInfo.Length))
                    {
                        if (curfileInfo.LastWriteTimeUtc.Equals(updateFileInfo.LastWriteTimeUtc))
                        {
                            return false;
                        }
                    }

                    return true;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // On 32-bit only the sizes are compared, so a same-sized file with a different
                // write time counts as current and returns false.
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\" + updateFileInfo.Name))
                {
                    FileInfo curfileInfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\IxdaRix\cynobex 주문접수\" + updateFileInfo.Name);
                    if (curfileInfo.Length.Equals(updateFileInfo.Length))
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
