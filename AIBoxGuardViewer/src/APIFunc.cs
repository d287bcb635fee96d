/*
 * Wraps the device's HTTP API for the viewer. InitClient builds the base URL and one shared
 * handler with optional Digest credentials, then a set of HttpClients with their own timeouts, and
 * each request method sends through one of them. Calls made before InitClient succeeds find a null
 * client and return status 0 with a null or empty result. Most request methods log non-OK codes,
 * timeouts and exceptions instead of throwing, so a status of 0 means no HTTP response arrived.
 * Recording work runs as device-side tasks: SearchEvents or RequestMergedVideoClip returns a task
 * id, GetTaskStatus polls it, and GetEventInfoResult or GetPreparedFileName read the finished
 * result, as GetEventInfo does for event searches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FFMpegWrap;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AIBoxGuardViewer
{
    /// <summary>
    /// Each public request method returns the HTTP status it got, or 0 when the client was not
    /// initialized, the request timed out or an exception was caught. Result objects are set only
    /// on a 200 response, so callers should check the status before using them.
    /// </summary>
    public class APIFunc
    {
        // デバイス
        private string AIBoxUrl;                    // アクセス先URL
        /// <summary>
        /// One handler is shared by every client below, so they all use the same credential cache
        /// and the same certificate callback. InitClient creates the clients with disposeHandler
        /// false, so disposing a client leaves this handler open.
        /// </summary>
        private HttpClientHandler ClientHnd;        // ハンドラ
        private HttpClient ClientSys;               // システム情報
        private HttpClient ClientSnapshots;         // スナップ画像用
        private HttpClient ClientArmCheck;          // ARM状態取得用
        /// <summary>
        /// Holds one client per channel, 8 in all. SetDisarmStatus uses the 1-based channel number
        /// minus one as the index.
        /// </summary>
        private List<HttpClient> ClientArmSetList;  // ARM状態設定用(8CH分)
        private HttpClient ClientIOCheck;           // IO状態取得用
        private HttpClient ClientRelaySet;          // IO状態設定用
        private HttpClient ClientSnapshotImage;     // スナップ画像取得用
        private HttpClient ClientRecord;            // L-vis-Recordサーバ用
        // GMT
        private const int Gmt = 9;

        // 外部リソース初期化
        public bool InitClient()
        {
            // Reads the stored connection settings and passes them to the full overload, so
            // re-running this after those settings change rebuilds every client.
            return InitClient(AplSet.Xd.AIBoxIP, AplSet.Xd.AIBoxPort, AplSet.Xd.AIBoxHttps, AplSet.Xd.AIBoxUser, AplSet.Xd.AIBoxPass);
        }
        /// <summary>
        /// Can be called again to reconnect: old clients and the old handler are disposed before
        /// new ones are built. Returns false on an empty ip or on any exception, which is logged.
        /// </summary>
        public bool InitClient(string ip, int port, bool https, string user, string pass)
        {
            // With no ip no URL can be built, and the old clients are left as they were.
            if (string.IsNullOrEmpty(ip))
            {
                // Error
                return false;
            }

            try
            {
                // 再初期化対応
                ClientSys?.Dispose();
                // Clients are disposed before the handler they share. The null-conditional calls
                // make the first call, when no fields are set yet, a no-op.
                ClientSnapshots?.Dispose();
                ClientArmCheck?.Dispose();
                ClientArmSetList?.ForEach(x => x.Dispose());
                ClientIOCheck?.Dispose();
                ClientRelaySet?.Dispose();
                ClientSnapshotImage?.Dispose();
                ClientRecord?.Dispose();
                // The handler is disposed here explicitly because none of the clients own it.
                ClientHnd?.Dispose();

                // URL
                AIBoxUrl = $"{(https ? "https" : "http")}://{ip}:{port}";

                // 認証
                var cred = new CredentialCache();
                // Credentials are registered only when both user and password are non-empty;
                // otherwise the cache stays empty and requests go out with no credentials.
                if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pass))
                {
                    // CredentialCache matches by URI prefix, so only requests under /api/ get
                    // these Digest credentials; a path such as /snapshots/ used by GetSnapshots is
                    // outside that prefix.
                    cred.Add(new Uri(AIBoxUrl + "/api/"), "Digest", new System.Net.NetworkCredential(user, pass));
                }

                // ハンドラ
                ClientHnd = new HttpClientHandler
                {
                    Credentials = cred,
                    ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => { return true; },  // 常にtrueを返す（検証しない）
                };

                // システム情報
                ClientSys = new HttpClient(ClientHnd, false);
                ClientSys.DefaultRequestHeaders.Add("User-Agent", "API Client");
                // Each client's timeout covers the whole request. When it runs out, SendAsync
                // throws TaskCanceledException, which each request method catches and logs as a
                // timeout.
                ClientSys.Timeout = TimeSpan.FromSeconds(10);

                // スナップ画像
                ClientSnapshots = new HttpClient(ClientHnd, false);
                ClientSnapshots.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientSnapshots.Timeout = TimeSpan.FromSeconds(3);

                // ARM状態取得用
                ClientArmCheck = new HttpClient(ClientHnd, false);
                ClientArmCheck.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientArmCheck.Timeout = TimeSpan.FromSeconds(2);

                // ARM状態設定用
                ClientArmSetList = new List<HttpClient>();
                // Eight clients are built with identical settings. The count must stay at least 8,
                // because SetDisarmStatus rejects a list with fewer entries.
                for (var i = 0; i < 8; i++)
                {
                    HttpClient x = new HttpClient(ClientHnd, false);
                    x.DefaultRequestHeaders.Add("User-Agent", "API Client");
                    x.Timeout = TimeSpan.FromSeconds(3);
                    ClientArmSetList.Add(x);
                }

                // IO状態取得用
                ClientIOCheck = new HttpClient(ClientHnd, false);
                ClientIOCheck.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientIOCheck.Timeout = TimeSpan.FromSeconds(2);

                // IO状態設定用
                ClientRelaySet = new HttpClient(ClientHnd, false);
                ClientRelaySet.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientRelaySet.Timeout = TimeSpan.FromSeconds(3);

                // スナップ画像取得用
                ClientSnapshotImage = new HttpClient(ClientHnd, false);
                ClientSnapshotImage.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientSnapshotImage.Timeout = TimeSpan.FromSeconds(3);

                // L-vis-Recordサーバ用
                ClientRecord = new HttpClient(ClientHnd, false);
                ClientRecord.DefaultRequestHeaders.Add("User-Agent", "API Client");
                ClientRecord.Timeout = TimeSpan.FromSeconds(3);
            }
            catch (Exception ex)
            {
                // An exception here leaves some fields rebuilt and others disposed; the false
                // result tells the caller the set of clients is not usable.
                CommonFunc.ErrLogWrite(ex);
                return false;
            }

            return true;
        }

        // システム情報
        public class SystemInfo
        {
            public string swver { get; set; }
            public string uptime { get; set; }
            public string model { get; set; }
            public string num_ch { get; set; }
            public string mac { get; set; }
        }
        #region "システム情報"
        // システム情報
        public async Task<(HttpStatusCode, SystemInfo)> GetSystemInfo()
        {
            // 0 is not a real HTTP status and stays as the result unless a response arrives.
            HttpStatusCode code = 0;
            SystemInfo info = null;

            try
            {
                // Null when InitClient has never succeeded.
                if (ClientSys == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/system/info/");

                    // With the default completion option SendAsync reads the whole body before
                    // returning, so the 10-second timeout of ClientSys covers the download as
                    // well.
                    using (var res = await ClientSys.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var json = await res.Content.ReadAsStringAsync();
                            // JSON keys are mapped onto the string properties of SystemInfo, and
                            // any value is kept as text.
                            info = JsonConvert.DeserializeObject<SystemInfo>(json);
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetSystemInfo failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // A timeout returns the initial code 0 and a null info.
                CommonFunc.LogWrite("API GetSystemInfo timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetSystemInfo Error. ex.Message={ex.Message}");
            }
            
            return (code, info);
        }
        #endregion

        #region "スナップ画像"
        // スナップ画像ファイル一覧（最新10個）
        public async Task<(HttpStatusCode, string[])> GetSnapshotImages()
        {
            // This check runs outside the try, so an uninitialized client gives a null array,
            // while a failed request gives the empty array set below.
            if (ClientSnapshots == null)
            {
                // Error
                return (0, null);
            }

            HttpStatusCode code = 0;
            // Empty array returned on a non-OK status, timeout or exception.
            string[] images = new string[0];

            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/snapshot/image_list/");

                    using (var res = await ClientSnapshots.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            // [file,file,file,・・・]
                            var body = await res.Content.ReadAsStringAsync();
                            // The JSON array is parsed by hand: a body of ["a.jpg","b.jpg"] plus a
                            // newline loses its quotes, has the brackets and newline trimmed, and
                            // splits on commas into a.jpg and b.jpg. A body of [] becomes one
                            // empty string, not an empty array, and spaces after commas stay on
                            // the names.
                            images = body.Replace("\"", "").Trim(new char[] { '[', ']', '\n' }).Split(new char[] { ',' });
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetSnapshotImages failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.LogWrite("API GetSnapshotImages timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetSnapshotImages Error. ex.Message={ex.Message}");
            }

            return (code, images);
        }

        // スナップ画像を返します
        public async Task<(HttpStatusCode, Bitmap)> GetSnapshots(string file)
        {
            // Bitmap stays null unless the request returns 200 and the body decodes as an image.
            HttpStatusCode code = 0;
            Bitmap bmp = null;

            try
            {
                if (ClientSnapshots == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // The file name is appended to the path as given, typically one of the names
                    // returned by GetSnapshotImages.
                    req.RequestUri = new Uri($"{AIBoxUrl}/snapshots/" + file);

                    using (var res = await ClientSnapshots.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            using (Stream stm = await res.Content.ReadAsStreamAsync())
                            {
                                // A body that is not a decodable image throws here and ends in the
                                // generic catch with bmp still null but code already 200.
                                bmp = new Bitmap(stm);
                            }
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetSnapshots failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.LogWrite("API GetSnapshots timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetSnapshots Error. ex.Message={ex.Message}");
            }

            // No reference to the bitmap is kept here, so disposing it is up to the caller.
            return (code, bmp);
        }
        #endregion

        // 映像取込設定
        public class VideoSource
        {
            public string no { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public string auth_required { get; set; }
            public string username { get; set; }
            public string password { get; set; }
            public string transport { get; set; }
            public string over_port { get; set; }
            public string speaker { get; set; }
            public string buffering_ms { get; set; }
            public string format { get; set; }
            public List<string> apps { get; set; }
            public string state { get; set; }
        }
        #region "映像取込設定"
        /// <summary>
        /// Shares ClientSys, and its 10-second timeout, with GetSystemInfo.
        /// </summary>
        public async Task<(HttpStatusCode, List<VideoSource>)> GetVideoSources()
        {
            HttpStatusCode code = 0;
            List<VideoSource> sources = null;

            try
            {
                if (ClientSys == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/source/videos/");

                    using (var res = await ClientSys.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var json = await res.Content.ReadAsStringAsync();
                            // Each array element becomes one VideoSource, and apps is read as a
                            // list of strings.
                            sources = JsonConvert.DeserializeObject<List<VideoSource>>(json);
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetVideoSources failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.LogWrite("API GetVideoSources timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetVideoSources Error. ex.Message={ex.Message}");
            }

            return (code, sources);
        }
        #endregion

        ////////////////////////////////////////////////////////////////////////////////

        // ARM状態取得
        public class DisarmStatus
        {
            public List<string> channels { get; set; }
            public string system { get; set; }
            public string master { get; set; }
        }
        #region "ARM状態取得"
        // ARM状態取得
        public async Task<(HttpStatusCode, DisarmStatus)> GetDisarmStatus()
        {
            HttpStatusCode code = 0;
            DisarmStatus status = null;

            try
            {
                // Uses ClientArmCheck with its 2-second timeout; only SetDisarmStatus uses the
                // per-channel clients.
                if (ClientArmCheck == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // The same URL is read here and written by SetDisarmStatus with PUT.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/apps/system/disarm/status/");

                    using (var res = await ClientArmCheck.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var json = await res.Content.ReadAsStringAsync();
                            status = JsonConvert.DeserializeObject<DisarmStatus>(json);
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetDisarmStatus failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.LogWrite("API GetDisarmStatus timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetDisarmStatus Error. ex.Message={ex.Message}");
            }

            return (code, status);
        }
        #endregion

        // ARM状態設定
        public class DisarmSetStatus
        {
            public string target { get; set; }
            public string status { get; set; }
        }
        #region "ARM状態設定"
		// ARM状態設定
        public async Task<HttpStatusCode> SetDisarmStatus(int ch, bool arm)
        {
            HttpStatusCode code = 0;

            try
            {
                // ch is 1-based: ch 1 uses slot 0 and ch 8 slot 7. A ch outside 1 to 8 throws
                // ArgumentOutOfRangeException inside the try, which the generic catch logs, and
                // the method returns 0.
                if (ClientArmSetList == null || ClientArmSetList.Count < 8 || ClientArmSetList[ch - 1] == null)
                {
                    // Error
                    return 0;
                }

                // For ch 3 and arm true the body becomes {"target":"3","status":"arm"}; with arm
                // false the status is "disarm".
                DisarmSetStatus disarm = new DisarmSetStatus() { target = ch.ToString(), status = (arm) ? "arm" : "disarm" };
                string json = JsonConvert.SerializeObject(disarm);

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Put;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/apps/system/disarm/status/");
                    req.Content = new StringContent(json, Encoding.UTF8, @"application/json");

                    // Each channel sends through its own client, chosen by the same index as in
                    // the guard above.
                    using (var res = await ClientArmSetList[ch - 1].SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code != HttpStatusCode.OK)
                        {
                            CommonFunc.LogWrite($"API SetDisarmStatus failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.LogWrite("API SetDisarmStatus timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API SetDisarmStatus Error. ex.Message={ex.Message}");
            }

            // The caller gets 200 on success, another status on rejection, or 0 when no response
            // came.
            return code;
        }
        #endregion

        ////////////////////////////////////////////////////////////////////////////////

        // AlarmIn
        public class AlarmIn
        {
            public string uuid { get; set; }
            public string state { get; set; }
            public string normal_state { get; set; }
            public string name { get; set; }
        }
        #region "AlarmIn"
        // AlarmIn
        public async Task<(HttpStatusCode, List<AlarmIn>)> GetAlarmIn()
        {
            HttpStatusCode code = 0;
            // Starts as an empty list, so a failed request gives an empty list, while an
            // uninitialized client returns null.
            List<AlarmIn> status = new List<AlarmIn>();

            try
            {
                if (ClientIOCheck == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/apps/system/alarmin/");

                    using (var res = await ClientIOCheck.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var json = await res.Content.ReadAsStringAsync();
                            // Each array element becomes one AlarmIn with string fields.
                            status = JsonConvert.DeserializeObject<List<AlarmIn>>(json);
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetAlarmIn failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Timeouts here go to DebugWrite rather than LogWrite, as in the other methods
                // that use the IO and record clients.
                CommonFunc.DebugWrite("API GetAlarmIn timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetAlarmIn Error. ex.Message={ex.Message}");
            }

            return (code, status);
        }
        #endregion

        // Relay
        #region "Relay"
        // Relay状態の取得
        public async Task<(HttpStatusCode, List<string>)> GetRelayStatus()
        {
            HttpStatusCode code = 0;
            // Empty on failure; null only when ClientIOCheck is unset.
            List<string> status = new List<string>();

            try
            {
                if (ClientIOCheck == null)
                {
                    // Error
                    return (0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/apps/system/relay/");

                    using (var res = await ClientIOCheck.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var json = await res.Content.ReadAsStringAsync();
                            // The relay endpoint returns a plain JSON array of strings, one per
                            // relay.
                            status = JsonConvert.DeserializeObject<List<string>>(json);
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetRelayStatus failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite("API GetRelayStatus timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetRelayStatus Error. ex.Message={ex.Message}");
            }

            return (code, status);
        }

        // Relay状態の設定
        public async Task<HttpStatusCode> SetRelayStatus(int id, bool state)
        {
            HttpStatusCode code = 0;

            try
            {
                if (ClientRelaySet == null)
                {
                    // Error
                    return 0;
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Put;
                    // State goes in the query string and the request has no body; id 2 with state
                    // true gives /api/apps/system/relay/2/?state=on.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/apps/system/relay/{id}/?state={(state ? "on" : "off")}");

                    // Shares ClientRelaySet and its 3-second timeout with no other method.
                    using (var res = await ClientRelaySet.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code != HttpStatusCode.OK)
                        {
                            CommonFunc.LogWrite($"API SetRelayStatus failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite("API SetRelayStatus timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API SetRelayStatus Error. ex.Message={ex.Message}");
            }

            return code;
        }
        #endregion

        // スナップ画像の取得
        #region "スナップ画像の取得"
        // スナップ画像取得
        public async Task<(HttpStatusCode, Bitmap)> GetSnapshotImage(string ch, string ts)
        {
            // Checked outside the try, so a null client returns before any logging.
            if (ClientSnapshotImage == null)
            {
                // Error
                return (0, null);
            }

            HttpStatusCode code = 0;
            Bitmap bmp = null;

            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // ch and ts are inserted unchanged; ts is passed as timestamp_us, a
                    // microsecond value in text form.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/snapshot/jpeg/?ch={ch}&timestamp_us={ts}");

                    using (var res = await ClientSnapshotImage.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            using (Stream stm = await res.Content.ReadAsStreamAsync())
                            {
                                bmp = new Bitmap(stm);
                            }
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API GetSnapshotImage failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite("API GetSnapshotImage timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetSnapshotImage Error. ex.Message={ex.Message}");
            }

            return (code, bmp);
        }
        #endregion

        // タスク状態取得
        #region "タスク状態取得"
        // タスク状態取得
        public async Task<(HttpStatusCode, int, JObject)> GetTaskStatus(string taskId)
        {
            HttpStatusCode code = 0;
            // The second tuple item is -1 for error or an unknown status, 0 for success and 1 for
            // processing.
            int numStatus = -1; // -1:error  0:success  1:processing
            JObject objBody = new JObject();

            try
            {
                // When the client is unset the status item is 0, with a null body.
                if (ClientRecord == null)
                {
                    // Error
                    return (0, 0, null);
                }

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/rec/task/{taskId}/");

                    using (var res = await ClientRecord.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var body = await res.Content.ReadAsStringAsync();
                            JObject obj = JObject.Parse(body);
                            // The task state is read from the top-level status field of the
                            // response.
                            var task = obj["status"];
                            if (task != null)
                            {
                                var status = task.ToString();
                                if (status == "success")
                                {
                                    // success
                                    numStatus = 0;
                                    // Only a success response replaces objBody with the result
                                    // object; the other cases keep the empty JObject.
                                    objBody = (JObject)obj["result"];
                                }
                                else if (status == "processing")
                                {
                                    // processing
                                    numStatus = 1;
                                }
                                else if (status == "error")
                                {
                                    // error
                                    CommonFunc.LogWrite($"API GetTaskStatus responce error.");
                                }
                            }
                            else
                            {
                                // A response without a status field keeps numStatus at -1.
                                CommonFunc.LogWrite($"API GetTaskStatus responce no status.");
                            }
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite($"API GetTaskStatus timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API GetTaskStatus Error. ex.Message={ex.Message}");
            }

            // A non-OK status is returned with -1 and the empty JObject, and this method writes no
            // log entry for it.
            return (code, numStatus, objBody);
        }
        #endregion

        // イベント検索要求
        #region "イベント検索要求"
        // イベント検索要求
        public async Task<(HttpStatusCode, string)> SearchEvents(string ch, string ts)
        {
            if (ClientRecord == null)
            {
                // Error
                return (0, null);
            }

            HttpStatusCode code = 0;
            string taskId = "";

            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // ipp=1 with prev_ts asks for a single event relative to the given timestamp;
                    // the result comes later through GetTaskStatus.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/rec/search/events/?ipp=1&ch={ch}&prev_ts={ts}");

                    using (var res = await ClientRecord.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var body = await res.Content.ReadAsStringAsync();
                            // The body is read as a flat object of string values, which must hold
                            // either an error key or a task_id key.
                            Dictionary<string, string> obj = JsonConvert.DeserializeObject<Dictionary<string, string>>(body);
                            if (obj.ContainsKey("error"))
                            {
                                // If error_detail is absent, the indexer throws
                                // KeyNotFoundException, which the generic catch logs.
                                CommonFunc.LogWrite($"API SearchEvents response error. detail={obj["error_detail"]}");
                            }
                            else if (obj.ContainsKey("task_id"))
                            {
                                // The empty default is kept when neither key is present.
                                taskId = obj["task_id"];
                            }
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API SearchEvents failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite("API SearchEvents timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API SearchEvents Error. ex.Message={ex.Message}");
            }

            // A 200 code can come with an empty taskId when the device answered with an error or
            // without task_id.
            return (code, taskId);
        }
        #endregion

        // 合成映像ファイル作成要求
        #region "合成映像ファイル作成要求"
        // タイムスタンプUNIX_TIMEに変換
        string ToMicrosec(DateTime tm)
        {
            // 指定日時のUNIXタイムスタンプ（マイクロ秒）を計算
            DateTime ORIGIN = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Subtracting the UTC origin uses tm's wall-clock value whatever its Kind, so the
            // shift below turns local time into UTC. Example: tm 1970-01-01 09:00:01 gives 9 hours
            // 1 second, minus Gmt 9 hours is 1 second, which is 1000 ms and 1000000 microseconds,
            // returned as "1000000".
            var unixTimeSpan = tm - ORIGIN;
            // Gmt is subtracted here and added back in GetEventInfoResult, so the two conversions
            // undo each other.
            unixTimeSpan -= TimeSpan.FromHours(Gmt);    // GMT変換

            // The double is truncated by the cast, so parts below one microsecond are dropped.
            return ((long)(unixTimeSpan.TotalMilliseconds * 1000.0)).ToString();
        }

        // 合成映像ファイル作成要求
        public async Task<(HttpStatusCode, string)> RequestMergedVideoClip(string ch, DateTime sts, DateTime ets)
        {
            // Checked before the conversions, so an unset client returns a null task id without
            // logging.
            if (ClientRecord == null)
            {
                // Error
                return (0, null);
            }

            HttpStatusCode code = 0;
            string taskId = "";

            try
            {
                // Both ends of the clip are converted the same way, so the span ets minus sts is
                // kept exactly.
                string tsStart = ToMicrosec(sts);
                string tsEnd = ToMicrosec(ets);

                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // The device builds the clip in the background; the returned task id is polled
                    // with GetTaskStatus, and GetPreparedFileName reads the file name from the
                    // result.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/rec/merged-video/?sts_us={tsStart}&ets_us={tsEnd}&ch={ch}");

                    using (var res = await ClientRecord.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            var body = await res.Content.ReadAsStringAsync();
                            var obj = JsonConvert.DeserializeObject<Dictionary<string, string>>(body);
                            if (obj.ContainsKey("error"))
                            {
                                CommonFunc.LogWrite($"API RequestMergedVideoClip response error. detail={obj["error_detail"]}");
                            }
                            else if (obj.ContainsKey("task_id"))
                            {
                                taskId = obj["task_id"];
                            }
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API RequestMergedVideoClip failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite($"API RequestMergedVideoClip timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API RequestMergedVideoClip Error. ex.Message={ex.Message}");
            }

            return (code, taskId);
        }
        #endregion

        // イベント情報の取得
        #region "イベント情報の取得"
        // イベント情報の取得
        public class EventInfoResult
        {
            public string EventId;
            public string EventName;
            public string EventTypeKey;
            public string Ch;
            public DateTime DtEvent;
            public DateTime DtVideoStart;
            public DateTime DtVideoStop;
        }
        /// <summary>
        /// objResult is the result object from a successful GetTaskStatus call. info is never null
        /// on return, but its fields are reliable only when true is returned; a missing key, an
        /// unparsable number or a null objResult throws and is logged, and false is returned.
        /// </summary>
        public bool GetEventInfoResult(JObject objResult, out EventInfoResult info)
        {
            info = new EventInfoResult();
            try
            {
                // The data values become .NET primitives or strings, so ToString yields plain text
                // for each field.
                var obj = objResult["data"].ToObject<Dictionary<string, object>>();
                info.EventId = obj["id"].ToString();
                info.EventName = obj["event_name"].ToString();
                info.EventTypeKey = obj["event_type_key"].ToString();
                info.Ch = obj["ch"].ToString();

                object evt = obj["ts_us"];
                // ts_us is in microseconds and is split into whole milliseconds for
                // FromUnixTimeMilliseconds. For 1500 that is 1 ms here, and the remainder 500 is
                // added next.
                info.DtEvent = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(evt.ToString()) / 1000).UtcDateTime;
                // One microsecond is 10 ticks, so the remainder 500 adds 5000 ticks, or 0.5 ms,
                // for a total of 1.5 ms after the epoch.
                info.DtEvent = info.DtEvent.AddTicks(long.Parse(evt.ToString()) % 1000 * 10);

                object start = obj["video_pre_ts_ms"];
                // The video bounds are already in milliseconds, so no remainder step is needed.
                info.DtVideoStart = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(start.ToString())).UtcDateTime;

                object stop = obj["video_post_ts_ms"];
                info.DtVideoStop = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(stop.ToString())).UtcDateTime;

                // All three times are moved forward by Gmt hours, undoing the shift that
                // ToMicrosec applies to times sent to the device.
                info.DtEvent = info.DtEvent.AddHours(Gmt);
                info.DtVideoStart = info.DtVideoStart.AddHours(Gmt);
                info.DtVideoStop = info.DtVideoStop.AddHours(Gmt);
                return true;
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"GetEventInfoResult Error. ex.Message={ex.Message}");
            }

            // Reached only after an exception was logged.
            return false;
        }
        #endregion

        // 動画ファイル名の取得
        #region "動画ファイル名の取得"
        // 動画ファイル名の取得
        public bool GetPreparedFileName(JObject objResult, out string file)
        {
            // Left empty if reading data throws.
            file = "";
            try
            {
                // For a JSON string value ToString gives the raw text without quotes; a missing
                // data key gives null and the exception path.
                file = objResult["data"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"GetPreparedFileName Error. ex.Message={ex.Message}");
            }

            return false;
        }
        #endregion

        // 動画ファイルのダウンロード
        #region "動画ファイルのダウンロード"
        // 動画ファイルのダウンロード
        public async Task<HttpStatusCode> DownloadVideoFile(string file, string tmp)
        {
            // Returns 0 without touching the file when the client is unset.
            if (ClientRecord == null)
            {
                // Error
                return 0;
            }

            HttpStatusCode code = 0;

            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage())
                {
                    req.Method = HttpMethod.Get;
                    // file is usually the name from GetPreparedFileName and is appended to the
                    // path as given.
                    req.RequestUri = new Uri($"{AIBoxUrl}/api/rec/file/data/{file}");

                    using (var res = await ClientRecord.SendAsync(req))
                    {
                        code = res.StatusCode;
                        if (code == HttpStatusCode.OK)
                        {
                            // FileMode.Create overwrites any existing tmp file, and FileShare.None
                            // blocks other opens while it is written.
                            using (var stream = await res.Content.ReadAsStreamAsync())
                            using (var fileStream = new FileStream(tmp, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                // The body was already buffered by SendAsync, so this copy reads
                                // from memory and the 3-second timeout has already been checked
                                // against the full transfer.
                                await stream.CopyToAsync(fileStream);
                            }
                        }
                        else
                        {
                            CommonFunc.LogWrite($"API DownloadVideoFile failed. code={code}");
                        }
                    }
                }
            }
            catch (TaskCanceledException)
            {
                CommonFunc.DebugWrite("API DownloadVideoFile timeout.");
            }
            catch (Exception ex)
            {
                CommonFunc.LogWrite($"API DownloadVideoFile Error. ex.Message={ex.Message}");
            }

            // 200 means the file at tmp was written; any other value means it may not exist or may
            // hold older content.
            return code;
        }
        #endregion

        // アラームイベント情報取得
        #region "アラームイベント情報取得"
        // アラームイベント情報取得
        public async Task<EventInfoResult> GetEventInfo(int ch, DateTime tm)
        {
            // The search point is one second after tm, and tm is converted with ToMicrosec like
            // every time sent to the device. A non-OK code skips polling and returns null.
            var (code, taskId) = await SearchEvents($"{ch}", ToMicrosec(tm.AddSeconds(1)));
            if (code == HttpStatusCode.OK)
            {
                int i = 0;
                // At most three status polls are made; with a 100 ms wait after each processing
                // reply, a task still processing after the third poll is abandoned.
                int imax = 3;
                while (i < imax)
                {
                    // taskId may be empty when the search reply had no task_id, and the poll still
                    // runs with it.
                    var (codeTask, numStatus, objBody) = await GetTaskStatus(taskId);
                    if (codeTask == HttpStatusCode.OK)
                    {
                        // An error or unknown task state stops polling at once.
                        if (numStatus < 0)
                        {
                            CommonFunc.LogWrite($"API SearchEvents/GetTaskStatus failed. status=error");
                            break;
                        }
                        else if (numStatus > 0)
                        {
                            // The wait happens only on processing, so a success or error reply is
                            // acted on without delay.
                            await Task.Delay(100);
                        }
                        else
                        {
                            // If the success result cannot be parsed, the loop goes on and polls
                            // again instead of returning.
                            if (GetEventInfoResult(objBody, out EventInfoResult info))
                            {
                                return info;
                            }
                        }
                    }
                    else
                    {
                        CommonFunc.LogWrite($"API SearchEvents/GetTaskStatus failed. code={codeTask}");
                        break;
                    }
                    // Break paths skip this increment, which keeps i below imax so the timeout log
                    // below is written only when all three polls were used.
                    ++i;
                }
                // Example: three processing replies take i through 1, 2 and 3, so this logs a
                // retry timeout and null is returned.
                if (i >= imax)
                {
                    CommonFunc.LogWrite($"API SearchEvents/GetTaskStatus failed. retry timeout.");
                }
            }
            // Null covers every failure: a failed search, an error state, a non-OK poll or
            // exhausted retries.
            return null;
        }
        #endregion
    }
}
