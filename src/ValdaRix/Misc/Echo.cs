using UnityEngine;

namespace ValdaRix.Misc
{
    // 로그: UnityEngine.Debug 로 넘긴다
    public static class Echo
    {
        public static void LogWarning(object message) => Debug.LogWarning(message);
    }
}
