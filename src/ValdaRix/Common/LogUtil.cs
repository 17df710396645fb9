/*
 * Thin wrappers over Unity's Debug logging at three severities.
 */
using UnityEngine;

namespace ValdaRix.Common
{
    public static class LogUtil
    {
        public static void Log(string message) => Debug.Log(message);
        /// <summary>
        /// Logs at the same level as Log.
        /// </summary>
        public static void LogProtocol(string message) => Debug.Log(message);
        public static void LogWarn(string message) => Debug.LogWarning(message);
        public static void LogError(string message) => Debug.LogError(message);
    }
}
