#if UNITY_EDITOR || UNITY_DEVELOPMENT_BUILD
#define BETA
#endif

using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Firebase;
using UnityEngine;

namespace Lanlezo.Core
{
    public class App : MonoBehaviour
    {
        private const SystemLanguage DEFAULT_LAN = SystemLanguage.English;
        private static SystemLanguage _language = SystemLanguage.Unknown;
        public static SystemLanguage Language
        {
            get
            {
                if (_language == SystemLanguage.Unknown)
                {
                    _language = Application.systemLanguage;
                }

                return _language;
            }
            set
            {
                _language = value;
            }
        }

        public static bool IsChangedLanguage { get; private set; }

        private static App singleton;

        private bool _isInitialized;
        public static bool IsInitialized
        {
            get
            {
                return singleton._isInitialized;
            }
        }

        private static bool _initFB;

        #region SlackLogger
        private SlackLogger _slack;
        #endregion

        private void Awake()
        {
            singleton = this;
            Application.targetFrameRate = 60;

            if (!Application.isEditor)
            {
                Debug.unityLogger.logEnabled = false;
            }

            DontDestroyOnLoad(gameObject);
            StartCoroutine(InitFirebase());
        }

        private IEnumerator InitFirebase()
        {
            bool initialized = false;
            bool wait = true;

            FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith((task) =>
            {
                var dependencyStatus = task.Result;
                if (dependencyStatus == DependencyStatus.Available)
                {
                    FirebaseApp.LogLevel = LogLevel.Error;
                    initialized = true;
                }
                else
                {
                    Debug.LogError(string.Format(
                        "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                }
                wait = false;
            });

            while (wait)
            {
                yield return null;
            }

            if (initialized && !Application.isEditor)
            {
                InitErrorSender();
            }
        }

        #region Slack Logger
        private void InitErrorSender()
        {
            if (_slack == null)
            {
                _slack = new SlackLogger();
            }

            Application.logMessageReceived += LogMessageReceiver;
        }

        private void LogMessageReceiver(string condition, string stackTrace, LogType type)
        {
            if (PlayerPrefs.GetInt("SOUND_REPORT", 1) == 0)
            {
                return;
            }

            if (type == LogType.Error || type == LogType.Exception)
            {
                if (_slack == null)
                {
                    _slack = new SlackLogger();
                }

                _slack.SendToRemote(condition, stackTrace);
            }
        }
        #endregion

        private void OnApplicationPause(bool pauseStatus)
        {
            #region Analytics with Slack
            string event_name = pauseStatus ? "ConnectEnd" : "VpnConnectEnd";
            if (pauseStatus)
            {
                _pausedTime = DateTime.Now;
            }
            else
            {
                TimeSpan diff = DateTime.Now - _pausedTime;
                Debug.Log("[Test]" + event_name + ":" + diff.TotalMilliseconds.ToString("0ms"));
            }
            #endregion
        }

        private DateTime _pausedTime;
        private IEnumerator Start()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
                Debug.Log("[test]FB ActivateApp");
            }
            else
            {
                if (!_initFB)
                {
                    _initFB = true;
                    Debug.Log("[test]FB InitSDK");

                    FB.Init(delegate()
                    {
                        FB.ActivateApp();
                        Debug.Log("[test]FB ActivateApp");
                    });
                }

                while (!FB.IsInitialized)
                {
                    yield return null;
                }
            }

            _isInitialized = true;
            yield break;
        }

        public static Coroutine Coroutine(IEnumerator co)
        {
            return singleton.StartCoroutine(co);
        }

        public static void CancelCoroutine(Coroutine co)
        {
            singleton.StopCoroutine(co);
        }

        public static void RegistDontDestroy()
        {
            DontDestroyOnLoad(singleton.gameObject);
        }
    }
}
