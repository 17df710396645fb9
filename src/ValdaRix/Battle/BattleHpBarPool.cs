/*
 * Serves pooled HP bar UI objects for battle units. InitObjectPool registers player, enemy and
 * ally pools once, each with a key, a prefab path and a count. GetHpBarObj chooses the pool from
 * the host unit's player flag and team, then spawns from it.
 */
using ValdaRix.UI;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public class BattleHpBarPool : ObjectPoolManager<BattleHpBar>
    {
        protected static bool IsInitialized => _isInitialized;
        /// <summary>
        /// Static flag that makes repeated InitObjectPool calls return early, so the pools are
        /// registered only once.
        /// </summary>
        static bool _isInitialized = false;

        const string nameKey_Player = "PlayerHPBar";
        const string prefabLoadHref_Player = "Prefabs/UIs/PlayerHPBar";

        const string nameKey_Enemy = "EnemyHPBar";
        const string prefabLoadHref_Enemy = "Prefabs/UIs/EnemyHPBar";

        const string nameKey_Ally = "AllyHPBar";
        const string prefabLoadHref_Ally = "Prefabs/UIs/AllyHPBar";

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;
            InitPool(nameKey_Player, prefabLoadHref_Player, 2);
            InitPool(nameKey_Enemy, prefabLoadHref_Enemy, 15);
            InitPool(nameKey_Ally, prefabLoadHref_Ally, 12);

            _isInitialized = true;
        }

        public static BattleHpBar GetHpBarObj(Unit hostUnit)
        {
            string objKey = null;
            // The player's own unit gets the player bar. Any other unit whose TeamId equals
            // E_Camp.PLAYER cast to int gets the ally bar, and every other team gets the enemy
            // bar.
            if (hostUnit.IsPlayer)
                objKey = nameKey_Player;
            else
            {
                if (hostUnit.TeamId == (int)E_Camp.PLAYER)
                    objKey = nameKey_Ally;
                else
                    objKey = nameKey_Enemy;
            }

            var result = Spawn(objKey);
            // The bar is returned inactive, and the caller enables it.
            result.gameObject.SetActive(false);

            return result;
        }
    }
}
