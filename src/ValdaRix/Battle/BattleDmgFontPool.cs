/*
 * Serves pooled damage-number UI objects for battle. InitObjectPool registers three pools, one per
 * style, each with a string key, a prefab path and a count. GetDmgFontObj picks a key from the hit
 * flags and spawns from that pool, so it relies on the keys that InitObjectPool registered.
 */
using ValdaRix.UI;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public class BattleDmgFontPool : ObjectPoolManager<BattleDmgFont>
    {
        protected static bool IsInitialized => _isInitialized;
        /// <summary>
        /// Static flag that makes repeated InitObjectPool calls return early, so the three pools
        /// are not registered twice.
        /// </summary>
        static bool _isInitialized = false;

        const string nameKey_Player = "DF_Player";
        const string prefabLoadHref_Player = "Prefabs/UIs/DmgFont_Player";

        const string nameKey_Normal = "DF_Normal";
        const string prefabLoadHref_Normal = "Prefabs/UIs/DmgFont";

        const string nameKey_Critical = "DF_Critical";
        const string prefabLoadHref_Critical = "Prefabs/UIs/DmgFont_Critical";

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;
            InitPool(nameKey_Player, prefabLoadHref_Player, 10);
            InitPool(nameKey_Normal, prefabLoadHref_Normal, 20);
            InitPool(nameKey_Critical, prefabLoadHref_Critical, 20);

            _isInitialized = true;
        }

        public static BattleDmgFont GetDmgFontObj(bool isPlayerHit, bool isCrit)
        {
            string objKey = null;
            // A player hit outranks the crit flag: isPlayerHit true selects the player style even
            // when isCrit is true. Otherwise isCrit chooses critical over normal.
            if (isPlayerHit)
                objKey = nameKey_Player;
            else
            {
                if (isCrit)
                    objKey = nameKey_Critical;
                else
                    objKey = nameKey_Normal;
            }
                        

            var result = Spawn(objKey);
            // The object comes back inactive, and the caller is left to place and enable it.
            result.gameObject.SetActive(false);

            return result;
        }
    }
}
