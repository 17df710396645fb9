/*
 * Reports errors remotely. SendToRemote hands a JSON message to OpsLogger. UploadScreenShot
 * captures the screen, uploads it as a PNG, then posts the collected messages with the upload
 * response. Both methods share one list of condition hashes, so a condition already sent by either
 * is skipped by both. SetupAdditionalData queues extra title and message entries, which the next
 * UploadScreenShot attaches and clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

namespace Lanlezo.Core
{
    public class SlackLogger
    {
        /// <summary>
        /// Holds the hashes of conditions already reported during this instance's life. This class
        /// only adds to it and never removes entries.
        /// </summary>
        private List<int> reportHashValue = new List<int>();
        private UTF8Encoding encoding = new UTF8Encoding();
        /// <summary>
        /// Filled by SetupAdditionalData and emptied by UploadScreenShot.
        /// </summary>
        private List<JSONClass> additionalDataList = new List<JSONClass>();
        private string os;
        private bool? _enabled;

        public void SendToRemote(string inCondition, string inStackTrace)
        {
            // Do not send the same exception again.
            int hashCode = inCondition.GetHashCode();
            if (reportHashValue.Contains(hashCode))
            {
                Debug.LogWarning($"[OnExceptionNotification] Skipping send due to throttling 1: {inCondition})");
                return;
            }

            // The hash is recorded before sending, so a condition is reported at most once per
            // instance, whatever happens to the send.
            reportHashValue.Add(hashCode);

            // systemMemorySize is in MB, so >> 10 gives whole GB rounded down; for example, 3891
            // gives 3. The message is the stack trace's first line; if there is no newline, or the
            // trace starts with one, the whole trace is used.
            var message = new SlackMessage
            {
                level = OpsLogger.Level,
                appName = OpsLogger.SlackAppName,
                appVersion = Application.version,
                appMemory = (SystemInfo.systemMemorySize >> 10),
                packageId = Application.identifier,
                deviceId = SystemInfo.deviceUniqueIdentifier,
                scid = scGame.Account.uuid,
                title = inCondition,
                message = inStackTrace.IndexOf('\n') > 0
                    ? inStackTrace.Substring(0, inStackTrace.IndexOf('\n'))
                    : inStackTrace,
                stacktrace = inStackTrace,
            };
            OpsLogger.SendLogger(JsonUtility.ToJson(message));
        }

        /// <summary>
        /// This is a coroutine and must be started with StartCoroutine; it yields for end of frame
        /// and for two web requests.
        /// </summary>
        public IEnumerator UploadScreenShot(string inCondition, string inStackTrace)
        {
            if (reportHashValue.Contains(inCondition.GetHashCode()))
            {
                // if dont't need duplicate data
                Debug.Log("now Capturing screen " + "||" + inCondition.GetHashCode() + " is in list"); 
                yield break;
            }
            reportHashValue.Add(inCondition.GetHashCode());
            
            // The hash is put in the title so the report can be matched to its entry in
            // reportHashValue; level and memory are not set here.
            var message = new SlackMessage
            {
                appName = Application.productName,
                appVersion = Application.version,
                packageId = Application.identifier,
                deviceId = SystemInfo.deviceUniqueIdentifier,
                scid = scGame.Account.uuid,
                title = $"[R{inCondition.GetHashCode()}] {inCondition}",
                message = inStackTrace.IndexOf('\n') > 0
                    ? inStackTrace.Substring(0, inStackTrace.IndexOf('\n'))
                    : inStackTrace,
                stacktrace = inStackTrace
            };

            var messages = new List<SlackMessage> { message };
            if (additionalDataList != null)
            {
                // Each queued entry becomes its own message that shares the main stack trace.
                for (int n = 0, i = additionalDataList.Count; n < i; ++n)
                {
                    var additionalMessage = new SlackMessage
                    {
                        appName = Application.productName,
                        appVersion = Application.version,
                        packageId = Application.identifier,
                        deviceId = SystemInfo.deviceUniqueIdentifier,
                        scid = scGame.Account.uuid,
                        title = additionalDataList[n]["title"],
                        message = additionalDataList[n]["message"],
                        stacktrace = inStackTrace
                    };
                    messages.Add(additionalMessage);
                }

                // Cleared before the yields, so entries queued while this upload runs go to the
                // next report.
                additionalDataList.Clear();
            }

            // ScreenCapture needs the frame fully rendered, which WaitForEndOfFrame ensures.
            yield return new WaitForEndOfFrame();
            var texture = ScreenCapture.CaptureScreenshotAsTexture();
            var pngBytes = texture.EncodeToPNG();
            // The captured texture is destroyed as soon as it is encoded, so it does not stay in
            // memory.
            UnityEngine.Object.Destroy(texture);
            WWWForm form = new WWWForm();
            form.AddBinaryData("screenshot", pngBytes);

            UnityWebRequest www = UnityWebRequest.Post("https://slack.com/api/files.upload", form);
            
            www.SetRequestHeader("Authorization", "Bearer " + "YOUR_SLACK_BOT_TOKEN");
            yield return www.SendWebRequest();
            // The upload's response body is combined with the messages into pretty-printed JSON
            // for the second request.
            var commentText = JsonUtility.ToJson(new ScreenshotMessage(www.downloadHandler.text, messages), true);
            www.Dispose();

            // Put with a string sends the JSON as a raw body. Switching the method to POST keeps
            // that body instead of form-encoding it, as Post would.
            www = UnityWebRequest.Put(OpsLogger.Settings.SlackLogURL, commentText);
            www.method = UnityWebRequest.kHttpVerbPOST;
            www.SetRequestHeader(OpsLogger.CONTENT_TYPE, OpsLogger.CONTENT_TYPE_JSON);
            yield return www.SendWebRequest();

            // Logs the seconds since OpsLogger.PublishReportStarted.
            Debug.LogWarning(Time.time - OpsLogger.PublishReportStarted);
            www.Dispose();
        }

        /// <summary>
        /// Can be called any number of times before an upload; the entries build up until
        /// UploadScreenShot consumes them.
        /// </summary>
        public void SetupAdditionalData(string inTitle, string inContents)
        {
            if (additionalDataList == null)
            {
                additionalDataList = new List<JSONClass>();
            }

            JSONClass _additionalData = new JSONClass();
            _additionalData.Add("title", inTitle);
            _additionalData.Add("message", inContents);
            additionalDataList.Add(_additionalData);
        }
    }
}
