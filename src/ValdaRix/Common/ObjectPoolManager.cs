/*
 * Keyed pools of Resources prefab instances. InitPool registers a key with its prefab path and
 * pre-creates objects. Spawn reuses the first inactive instance or instantiates a new one, then
 * positions and activates it. Releasing an object only deactivates it, which makes it available to
 * the next Spawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ValdaRix.Common
{
    // 키별 풀 : Resources 프리팹 인스턴스, 비활성화되면 재사용
    public class ObjectPoolManager<T> where T : Component
    {
        /// <summary>
        /// Static per closed generic type, so each component type has its own key table.
        /// </summary>
        static readonly Dictionary<string, (string href, List<T> items)> _pools = new Dictionary<string, (string, List<T>)>();

        protected static void InitPool(string key, string prefabLoadHref, int count = 0)
        {
            // Calling InitPool again for a key replaces its list. Objects already created stay in
            // the scene but are no longer tracked.
            _pools[key] = (prefabLoadHref, new List<T>());
            for (int i = 0; i < count; i++)
                Create(key);
        }

        static T Create(string key)
        {
            var pool = _pools[key];
            var prefab = Resources.Load<GameObject>(pool.href);
            if (prefab == null)
                throw new ArgumentException($"no prefab at {pool.href} for pool {key}");
            var obj = UnityEngine.Object.Instantiate(prefab).GetComponent<T>();
            // Instances are named after their pool key.
            obj.gameObject.name = key;
            obj.gameObject.SetActive(false);
            pool.items.Add(obj);
            return obj;
        }

        protected static T Spawn(string key) => Spawn(key, Vector3.zero, Vector3.zero, null);

        protected static T Spawn(string key, Vector3 position, Vector3 lookVector, Action<T> onSpawn)
        {
            var items = _pools[key].items;
            // Removes entries whose objects were destroyed, which compare as null in Unity.
            items.RemoveAll(x => !x);
            var obj = items.Find(x => !x.gameObject.activeSelf) ?? Create(key);
            obj.transform.position = position;
            if (lookVector != Vector3.zero)
                obj.transform.forward = lookVector;
            // The callback runs while the object is still inactive, so setup happens before
            // OnEnable.
            onSpawn?.Invoke(obj);
            obj.gameObject.SetActive(true);
            return obj;
        }
    }

    public static class PoolExtensions
    {
        // 비활성화되면 풀로 돌아간다
        public static void Release(this GameObject obj) => obj.SetActive(false);
    }
}
