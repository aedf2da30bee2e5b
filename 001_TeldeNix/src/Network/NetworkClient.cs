/*
 * Synchronous HTTP calls to the server at Settings.Default.APIAddress using RestSharp. Every
 * method builds a new RestClient with the same User-Agent, made from MainWindow.AppVersion and
 * EtcHelper.OSVersion(), and sends the saved token in a token header. RequestRESTAPI and
 * InitRequestRestAPI return the raw typed response for the caller to inspect, while SendRequest
 * reduces the reply to a success flag and can show the server's message. Each call blocks the
 * calling thread until the reply or failure arrives.
 */
using TeldeNix.Hepler;
using TeldeNix.Model;
using TeldeNix.Properties;
using RestSharp;

using System.Globalization;
using System.Windows;

namespace TeldeNix.Network
{
    class NetworkClient
    {
        /// <summary>
        /// 설정값 가져오기(REST API 호출).
        /// </summary>
        /// <returns>The response.</returns>
        public static IRestResponse<SettingResponse> RequestRESTAPI()
        {
            var client = new RestClient(Settings.Default.APIAddress);
            // Version parts are joined as Major.Minor.Build, with Revision given as the build
            // number; formatting these integers with CurrentCulture gives plain digits.
            client.UserAgent = $"TeldeNix/{MainWindow.AppVersion.Major.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Minor.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Build.ToString(CultureInfo.CurrentCulture)} (com.ixdarix.teldenix; build:{MainWindow.AppVersion.Revision.ToString(CultureInfo.CurrentCulture)}; {EtcHelper.OSVersion()}) RestSharp/106.3.1.0";
            var requests = new RestRequest("preference", Method.GET);
            requests.AddHeader("token", Settings.Default.Token);

            // On a network failure RestSharp does not throw; the response carries the error and
            // Data stays null, so callers must check it.
            var response = client.Execute<SettingResponse>(requests);

            return response;
        }

        /// <summary>
        /// Initialize POS(측정시간조회(코핑앱에서만사용)).
        /// </summary>
        /// <returns>The response.</returns>
        /// <param name="requestType">requestType(init or measure_timer).</param>
        public static IRestResponse<InitResponse> InitRequestRestAPI(string requestType)
        {
            if(string.IsNullOrEmpty(requestType))
            {
                MessageBox.Show("RESTAPI 오류");
            }

            var client = new RestClient(Settings.Default.APIAddress);
            client.UserAgent = $"TeldeNix/{MainWindow.AppVersion.Major.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Minor.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Build.ToString(CultureInfo.CurrentCulture)} (com.ixdarix.teldenix; build:{MainWindow.AppVersion.Revision.ToString(CultureInfo.CurrentCulture)}; {EtcHelper.OSVersion()}) RestSharp/106.3.1.0";
            // requestType is used as the resource path appended to the base address, for example
            // init.
            var requests = new RestRequest(requestType, Method.GET);

            // On a GET these parameters go into the query string.
            requests.AddParameter("device", Settings.Default.Device);
            requests.AddParameter("deviceName", Settings.Default.DeviceName);

            // A null token is replaced by an empty string in the in-memory settings, so the header
            // is always added; nothing here saves the settings.
            if (string.IsNullOrEmpty(Settings.Default.Token))
            {
                Settings.Default.Token = "";
                requests.AddHeader("token", Settings.Default.Token);
            }
            else
            {
                requests.AddHeader("token", Settings.Default.Token);
            }

            var response = client.Execute<InitResponse>(requests);

            return response;
        }

        /// <summary>
        /// Request 메서드.
        /// </summary>
        /// <returns>The request.</returns>
        /// <param name="url">URL.</param>
        /// <param name="method">request 메서드.</param>
        /// <param name="body">body내용.</param>
        /// <param name="failMessageShow">Fail message show(T/F).</param>
        public static bool SendRequest(string url, Method method, string body, bool failMessageShow = true)
        {
            var client = new RestClient(Settings.Default.APIAddress);
            client.UserAgent = $"TeldeNix/{MainWindow.AppVersion.Major.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Minor.ToString(CultureInfo.CurrentCulture)}.{MainWindow.AppVersion.Build.ToString(CultureInfo.CurrentCulture)} (com.ixdarix.teldenix; build:{MainWindow.AppVersion.Revision.ToString(CultureInfo.CurrentCulture)}; {EtcHelper.OSVersion()}) RestSharp/106.3.1.0";
            var requests = new RestRequest(url, method);
            
            requests.Parameters.Clear();

            requests.AddHeader("token", Settings.Default.Token);
            // With ParameterType.RequestBody the name is used as the content type, so body is sent
            // as raw JSON text.
            requests.AddParameter("application/json", body, ParameterType.RequestBody);

            var response = client.Execute<ResultResponse>(requests);

            if (response.Data != null)
            {
                // Code 1 is the only success value; any other code counts as failure.
                if (response.Data.result.Code == 1)
                {
                    return true;
                }
                else
                {
                    if (failMessageShow)
                    {
                        // The modal box blocks here until the user closes it.
                        CuppingMessageBox.Show(response.Data.result.Message);
                    }

                    return false;
                }
            }

            // When there is no deserialized body, for example after a failed connection or an
            // unparseable reply, the method returns false without any message.
            return false;
        }
    }
}
