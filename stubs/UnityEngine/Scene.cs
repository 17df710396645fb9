// Stand-in for UnityEngine.SceneManagement: scenes are builders the host registers; Fill plays a scene file's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class SceneBuilder
    {
        /// <summary>Gives each unset serialized GameObject/component field of <paramref name="owner"/> a new child object
        /// (and [Serializable] classes and lists their empty instances), as a scene file would, down to <paramref name="depth"/>.</summary>
        public static T Fill<T>(T owner, int depth = 2) where T : Component
        {
            FillObject(owner, owner.transform, depth);
            return owner;
        }

        private static void FillObject(object owner, Transform parent, int depth)
        {
            foreach (var f in Cloner.Fields(owner.GetType()).Where(Cloner.IsSerialized))
            {
                var type = f.FieldType;
                var value = f.GetValue(owner);
                if (value is Object o && o) continue;
                if (type == typeof(GameObject))
                    f.SetValue(owner, Child(parent, f.Name, null, depth));
                else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform))
                    f.SetValue(owner, Child(parent, f.Name, type, depth).GetComponent(type));
                else if (type == typeof(Transform))
                    f.SetValue(owner, Child(parent, f.Name, null, depth).transform);
                else if (value == null && type.IsArray)
                    f.SetValue(owner, Array.CreateInstance(type.GetElementType(), 0));
                else if (value == null && typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
                    f.SetValue(owner, Activator.CreateInstance(type));
                else if (type.IsClass && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false) && depth > 0)
                {
                    value ??= Activator.CreateInstance(type, true);
                    f.SetValue(owner, value);
                    FillObject(value, parent, depth - 1);
                }
            }
        }

        private static GameObject Child(Transform parent, string name, Type type, int depth)
        {
            bool rect = parent is RectTransform || (type != null && typeof(UI.Graphic).IsAssignableFrom(type)) || type == typeof(RectTransform);
            var go = NewObject(name.TrimStart('_'), parent, rect);
            var c = type == null || type == typeof(RectTransform) ? null : go.AddComponent(type);
            if (c != null && depth > 0) FillObject(c, go.transform, depth - 1);
            go.SetActive(true);
            return go;
        }

        /// <summary>A UI object (RectTransform), inactive, under <paramref name="parent"/>.</summary>
        public static GameObject NewUI(string name, Transform parent = null) => NewObject(name, parent, true);

        /// <summary>A new object under <paramref name="parent"/>, inactive until the caller activates it (so Awake runs after its fields are set).</summary>
        public static GameObject NewObject(string name, Transform parent = null, bool rect = false)
        {
            var go = new GameObject(name, true, rect);
            go._activeSelf = false;
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>();
        private static readonly List<(AsyncOperation op, int index, int frames)> _loading = new List<(AsyncOperation, int, int)>();
        private static Scene _active;

        internal static void Reset()
        {
            _scenes.Clear();
            _loading.Clear();
            _active = default;
        }

        public static void Register(int buildIndex, Action build) => _scenes[buildIndex] = build;
        public static Scene GetActiveScene() => _active;

        /// <summary>
        /// The scene switches during this call, while Unity's LoadScene finishes loading in the
        /// next frame.
        /// </summary>
        public static void LoadScene(int buildIndex) => Activate(buildIndex);

        public static AsyncOperation LoadSceneAsync(int buildIndex)
        {
            var op = new AsyncOperation();
            _loading.Add((op, buildIndex, 0));
            return op;
        }

        /// <summary>Loading takes a few frames; the scene is switched once the caller allows activation.</summary>
        internal static void Tick()
        {
            for (int i = 0; i < _loading.Count; i++)
            {
                var (op, index, frames) = _loading[i];
                frames++;
                // Progress grows by 0.15 per Tick and caps at 0.9, so it reaches 0.9 on the sixth
                // Tick; activation waits for that and for allowSceneActivation.
                op.progress = Math.Min(0.9f, frames * 0.15f);
                _loading[i] = (op, index, frames);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    _loading.RemoveAt(i--);
                    Activate(index);
                    op.Complete();
                }
            }
        }

        private static void Activate(int buildIndex)
        {
            EngineHost.UnloadScene();
            _active = new Scene { buildIndex = buildIndex };
            // A build index that was never registered throws KeyNotFoundException here, whereas
            // Unity reports an error instead.
            _scenes[buildIndex]();
        }
    }
}
