/*
 * Game-wide constants and a toast helper that always logs and shows a popup only when a battle
 * manager exists.
 */
using UnityEngine;
using ValdaRix.Battle;

namespace ValdaRix.Common
{
    public static class Define
    {
        public const int BOSSSTAGE_EVERY_CNT = 10;

        public static void ShowToastPopup(string message)
        {
            LogUtil.Log("Toast: " + message);

            var battle = BattleManager.Shared;
            // Unity's bool conversion is false for a missing or destroyed manager, so outside
            // battle the toast is only logged.
            if (battle)
            {
                battle.CreateToastPopup(message, null);
            }
        }
    }

    public static class Consts
    {
        public const float CRIT_RATE = 5f;
        public const float CRIT_RATE_MAX_RATE = 100f;
        public const int WEAPON_MAX_LEVEL = 3;
    }
}
