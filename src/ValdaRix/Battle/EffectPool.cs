/*
 * Pools visual effects. InitObjectPool registers one pool per effect table entry, using that
 * entry's key and prefab path. CreateEffect looks up the entry and spawns it by key at a given
 * position and facing.
 */
using ValdaRix.Common;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class EffectPool : ObjectPoolManager<Effect>
    {
        protected static bool IsInitialized => _isInitialized;
        static bool _isInitialized = false;

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;

            EffectInfo
                .ForEach_EffectInfoList(info => {
                    InitPool(info.key, info.PrefabLoadHref);
                });

            _isInitialized = true;
        }

        public static Effect CreateEffect(string effectName, UnityEngine.Vector3 startPos, UnityEngine.Vector3 lookVector)
        {
            var info = EffectInfo.GetData(effectName);
            // The table entry is handed to the effect through the Spawn callback instead of being
            // set after Spawn returns.
            return Spawn(info.key, startPos, lookVector, fx =>
            {
                fx.Info = info;
            });
        }
    }
}
