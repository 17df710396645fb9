/*
 * Pools battle units. InitObjectPool registers one pool per unit table entry, keyed by the entry
 * and loaded from its pool path. CreateUnit looks up the entry and spawns a unit at a position and
 * facing.
 */
using ValdaRix.Common;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class UnitPool : ObjectPoolManager<Unit>
    {
        protected static bool IsInitialized => _isInitialized;
        static bool _isInitialized = false;

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;

            UnitInfo
                .ForEach_UnitInfoList(info => InitPool(info.key, info.PoolPath));

            _isInitialized = true;
        }

        public static Unit CreateUnit(string unitName, UnityEngine.Vector3 startPos, UnityEngine.Vector3 lookVector) {
            var info = UnitInfo.GetData(unitName);
            // Spawns by the table entry's key, not by unitName, and the initializer callback
            // stores that entry on the unit.
            return Spawn(info.key, startPos, lookVector, obj =>
            {
                obj.UnitInfo = info;
            });
        }
    }
}
