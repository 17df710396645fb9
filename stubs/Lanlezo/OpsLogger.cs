// Stand-in for the maker's operations SDK logger (OpsLogger): posts report JSON to the Slack log URL from its settings.
using UnityEngine;
using UnityEngine.Networking;

namespace Lanlezo
{
    public static class OpsLogger
    {
        public const string CONTENT_TYPE = "Content-Type";
        public const string CONTENT_TYPE_JSON = "application/json";

        public class OpsSettings
        {
            /// <summary>The report endpoint; set by OPS_SLACK_LOG_URL, pointing at this machine.</summary>
            public string SlackLogURL = System.Environment.GetEnvironmentVariable("OPS_SLACK_LOG_URL") ?? "http://localhost:8765/slack";
        }

        public static OpsSettings Settings { get; } = new OpsSettings();
        public static string Level { get; set; } = "error";
        public static string SlackAppName => Application.productName;
        public static float PublishReportStarted { get; private set; }

        public static UnityWebRequestAsyncOperation SendLogger(string json)
        {
            PublishReportStarted = Time.time;
            var www = UnityWebRequest.Put(Settings.SlackLogURL, json);
            www.method = UnityWebRequest.kHttpVerbPOST;
            www.SetRequestHeader(CONTENT_TYPE, CONTENT_TYPE_JSON);
            return www.SendWebRequest();
        }
    }
}
