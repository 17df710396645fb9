// Stand-in for Unity's runtime services: Application, Debug, PlayerPrefs, JsonUtility, Resources, SystemInfo, attributes, assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static string persistentDataPath { get; private set; } = Path.GetTempPath();
        public static string streamingAssetsPath { get; private set; } = "StreamingAssets";
        public static string dataPath { get; private set; } = ".";
        public static string temporaryCachePath => Path.GetTempPath();
        public static bool isEditor { get; set; }
        public static bool isPlaying => true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.lanlezo.valdarix";
        public static string productName { get; set; } = "ValdaRix";
        public static string companyName { get; set; } = "Lanlezo";
        public static bool runInBackground { get; set; }
        public static event Action quitting;

        internal static void Reset(string persistent, string streaming, string data)
        {
            persistentDataPath = persistent;
            streamingAssetsPath = streaming;
            dataPath = data;
            Directory.CreateDirectory(persistent);
            logMessageReceived = null;
            logMessageReceivedThreaded = null;
            quitting = null;
            targetFrameRate = -1;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        public static void Quit()
        {
            quitting?.Invoke();
            EngineHost.SendToAll("OnApplicationQuit");
        }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger unityLogger { get; } = new Logger();
        public static bool isDebugBuild => false;

        private static void Write(object message, LogType type, string stack = null)
        {
            string text = message?.ToString() ?? "Null";
            stack ??= Environment.StackTrace;
            if (unityLogger.logEnabled)
                (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : $"{type}: {text}");
            Application.Log(text, stack, type);
        }
        public static void Log(object message) => Write(message, LogType.Log);
        public static void Log(object message, Object context) => Write(message, LogType.Log);
        public static void LogFormat(string format, params object[] args) => Write(string.Format(format, args), LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogWarning(object message, Object context) => Write(message, LogType.Warning);
        public static void LogWarningFormat(string format, params object[] args) => Write(string.Format(format, args), LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogError(object message, Object context) => Write(message, LogType.Error);
        public static void LogErrorFormat(string format, params object[] args) => Write(string.Format(format, args), LogType.Error);
        public static void LogException(Exception e) => Write($"{e.GetType().Name}: {e.Message}", LogType.Exception, e.StackTrace ?? "");
        public static void LogException(Exception e, Object context) => LogException(e);
        public static void Assert(bool condition, object message = null)
        {
            if (!condition) Write(message ?? "Assertion failed", LogType.Assert);
        }
        public static void DrawLine(Vector3 a, Vector3 b, Color c = default, float d = 0) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c = default, float d = 0) { }
        public static void Break() { }
    }

    /// <summary>Kept in a JSON file under persistentDataPath, as the device keeps Unity's preferences.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values = new Dictionary<string, object>();
        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Reload()
        {
            _values = File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                : new Dictionary<string, object>();
        }
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(_values));
        private static void Set(string key, object value) { _values[key] = value; Save(); }

        public static bool HasKey(string key) => _values.ContainsKey(key);
        public static void DeleteKey(string key) { _values.Remove(key); Save(); }
        public static void DeleteAll() { _values.Clear(); Save(); }
        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var v) ? Convert.ToInt32(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => _values.TryGetValue(key, out var v) ? Convert.ToSingle(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out var v) ? Convert.ToString(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    /// <summary>Unity's JsonUtility rules (public and [SerializeField] fields), handed on to Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        private class UnityContract : DefaultContractResolver
        {
            protected override List<System.Reflection.MemberInfo> GetSerializableMembers(Type objectType) =>
                Cloner.Fields(objectType).Where(Cloner.IsSerialized).Cast<System.Reflection.MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        private static JsonSerializerSettings Settings(bool pretty) => new JsonSerializerSettings
        {
            ContractResolver = new UnityContract(),
            Formatting = pretty ? Formatting.Indented : Formatting.None,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
        public static string ToJson(object obj, bool prettyPrint = false) => JsonConvert.SerializeObject(obj, Settings(prettyPrint));
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings(false));
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, Settings(false));
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, Settings(false));
    }

    /// <summary>Prefabs the host registers; ScriptableObjects and text read from dataPath/Resources; other assets are blank.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _registered = new Dictionary<string, Object>();
        internal static void Reset() => _registered.Clear();
        public static void Register(string path, Object asset) => _registered[path] = asset;

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (_registered.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
            string file = Path.Combine(Application.dataPath, "Resources", path);
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(file + ".json"))
            {
                var so = ScriptableObject.CreateInstance(type);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file + ".json"), so);
                so.name = Path.GetFileName(path);
                return _registered[path] = so;
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var found = new[] { ".txt", ".json", ".bytes", "" }.Select(e => file + e).FirstOrDefault(File.Exists);
                return found == null ? null : new TextAsset(File.ReadAllText(found)) { name = Path.GetFileName(path) };
            }
            if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Material) || type == typeof(AudioClip))
            {
                var blank = (Object)Activator.CreateInstance(type, true);
                blank.name = Path.GetFileName(path);
                return blank;
            }
            return null;
        }
        public static T[] LoadAll<T>(string path) where T : Object =>
            _registered.Where(p => p.Key.StartsWith(path)).Select(p => p.Value).OfType<T>().ToArray();
        public static void UnloadUnusedAssets() { }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize => 4096;
        public static string deviceUniqueIdentifier => "host-device";
        public static string deviceModel => "Host";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi => 440;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
    }
    public class Texture : Object { public int width { get; set; } = 1; public int height { get; set; } = 1; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public byte[] EncodeToPNG() => Array.Empty<byte>();
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect => new Rect(0, 0, 1, 1);
    }
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { name = source?.name; color = source?.color ?? Color.white; }
        public Material(Shader shader) { name = shader?.name; }
        public Color color { get; set; } = Color.white;
        public Shader shader { get; set; }
        private readonly Dictionary<string, object> _props = new Dictionary<string, object>();
        public void SetColor(string n, Color c) => _props[n] = c;
        public Color GetColor(string n) => _props.TryGetValue(n, out var v) ? (Color)v : Color.white;
        public void SetFloat(string n, float f) => _props[n] = f;
        public float GetFloat(string n) => _props.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetInt(string n, int i) => _props[n] = i;
        public void SetTexture(string n, Texture t) => _props[n] = t;
    }
    public class AudioClip : Object { public float length => 1f; }

    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeReference : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DefaultExecutionOrder : Attribute { public DefaultExecutionOrder(int order) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
