/*
 * Pools MonoPoolable components for the freeze and burn buffers, registered once under MAConst
 * keys. CreateObj returns the spawned object's GameObject for a given key.
 */
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public class MonoPool : ObjectPoolManager<MonoPoolable>
    {
        protected static bool IsInitialized => _isInitialized;
        static bool _isInitialized = false;

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;

            // Here the second InitPool argument is a full type name, not a prefab path as in the
            // other pools.
            InitPool(MAConst.SK_MONOBUF_FREEZE, typeof(FreezeMonoBuffer).FullName);
            InitPool(MAConst.SK_MONOBUF_BURN, typeof(BurnMonoBuffer).FullName);

            _isInitialized = true;
        }

        public static UnityEngine.GameObject CreateObj(string gameObjectName)
        {
            var nObj = Spawn(gameObjectName);
            return nObj.gameObject;
        }
    }
}
