using System;
using System.Collections.Generic;

namespace Lanlezo.Core
{
    /// <summary>
    /// Public fields, not properties, so a field-based serializer picks each one up. Renaming a
    /// field changes its serialized name.
    /// </summary>
    [Serializable]
    public class SlackMessage
    {
        public string level;
        public string appName;
        public string appVersion;
        public int appMemory;
        public string packageId;
        public string deviceId;
        public string scid;
        public string title;
        public string message;
        public string stacktrace;
    }

    [Serializable]
    public class ScreenshotMessage
    {
        public string file;
        public List<SlackMessage> messages;

        /// <summary>
        /// Keeps the caller's list itself, not a copy. Later changes to that list show up here.
        /// </summary>
        public ScreenshotMessage(string file, List<SlackMessage> messages)
        {
            this.file = file;
            this.messages = messages;
        }
    }
}
