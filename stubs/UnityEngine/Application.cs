// Stand-in for Unity's runtime services: Application, Debug, PlayerPrefs, JsonUtility, Resources, SystemInfo, attributes, assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum LogType { Error, Warning = 2, Log, Exception }
    public enum SystemLanguage { Arabic = 1, English = 10, French = 14, German, Indonesian = 20, Italian, Japanese, Korean, Portuguese = 28, Spanish = 34, Thai = 36, Turkish, ChineseSimplified = 40, ChineseTraditional, Unknown }
    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static string persistentDataPath { get; private set; } = Path.GetTempPath();
        public static string streamingAssetsPath { get; private set; } = "StreamingAssets";
        public static string dataPath { get; private set; } = ".";
        /// <summary>
        /// These are settable here. In Unity, isEditor, platform, systemLanguage, version,
        /// identifier and productName are read-only and report the running player.
        /// </summary>
        public static bool isEditor { get; set; }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.lanlezo.valdarix";
        public static string productName { get; set; } = "ValdaRix";

        internal static void Reset(string persistent, string streaming, string data)
        {
            persistentDataPath = persistent;
            streamingAssetsPath = streaming;
            dataPath = data;
            Directory.CreateDirectory(persistent);
            logMessageReceived = null;
            targetFrameRate = -1;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static void Quit()
        {
            // Unity's Quit closes the player; here it only hands OnApplicationQuit to
            // EngineHost.SendToAll.
            EngineHost.SendToAll("OnApplicationQuit");
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger unityLogger { get; } = new Logger();

        private static void Write(object message, LogType type, string stack = null)
        {
            string text = message?.ToString() ?? "Null";
            stack ??= Environment.StackTrace;
            if (unityLogger.logEnabled)
                (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : $"{type}: {text}");
            Application.Log(text, stack, type);
        }
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception e) => Write($"{e.GetType().Name}: {e.Message}", LogType.Exception, e.StackTrace ?? "");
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
        /// <summary>
        /// Each Set and DeleteKey rewrites the whole file at once, while Unity keeps changes in
        /// memory until Save or quit.
        /// </summary>
        private static void Set(string key, object value) { _values[key] = value; Save(); }

        public static bool HasKey(string key) => _values.ContainsKey(key);
        public static void DeleteKey(string key) { _values.Remove(key); Save(); }
        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var v) ? Convert.ToInt32(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out var v) ? Convert.ToString(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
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
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, Settings(false));
    }

    /// <summary>Prefabs the host registers; ScriptableObjects and text read from dataPath/Resources; other assets are blank.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _registered = new Dictionary<string, Object>();
        internal static void Reset() => _registered.Clear();
        public static void Register(string path, Object asset) => _registered[path] = asset;

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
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
            // Any path of these four types gives a new blank object on every call, even where no
            // asset exists. Unity returns null for a missing asset.
            if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Material) || type == typeof(AudioClip))
            {
                var blank = (Object)Activator.CreateInstance(type, true);
                blank.name = Path.GetFileName(path);
                return blank;
            }
            return null;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed values here, whereas Unity reports the device's memory and identifier.
        /// </summary>
        public static int systemMemorySize => 4096;
        public static string deviceUniqueIdentifier => "host-device";
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, starting at a fixed 1080x1920. In Unity, Screen.width and height are
        /// read-only and give the real window size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Texture : Object { public int width { get; set; } = 1; public int height { get; set; } = 1; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Gives no bytes here, whereas Unity's EncodeToPNG returns the PNG-encoded image.
        /// </summary>
        public byte[] EncodeToPNG() => Array.Empty<byte>();
    }
    public class Sprite : Object
    {
        /// <summary>
        /// Ignores rect and pivot and only copies the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }
    public class Material : Object
    {
        /// <summary>
        /// Unity's Material has no parameterless constructor; it takes a shader or another
        /// material.
        /// </summary>
        public Material() { }
        public Color color { get; set; } = Color.white;
    }
    public class AudioClip : Object { }

    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
