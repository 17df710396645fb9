/*
 * Logs upgrade and gacha changes to the Unity console through a lazily created single instance.
 */
using System.Numerics;

namespace ValdaRix.Common
{
    // 저장 데이터 변경 기록 (업그레이드, 가챠)
    public class Store_ChangeLog
    {
        private static Store_ChangeLog _singleton;

        public static Store_ChangeLog GetSingleton()
        {
            return _singleton ??= new Store_ChangeLog();
        }

        public void LogUpgradeData(E_Store_ChangeType type, BigInteger value)
        {
            LogUtil.Log($"Store_ChangeLog Upgrade {type} {value}");
        }

        public void LogGachaData(E_ItemType itemType)
        {
            // Logs the enum's integer value, so Weapon appears as 3.
            LogUtil.Log($"Store_ChangeLog Gacha {(int)itemType}");
        }
    }
}
