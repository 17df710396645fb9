using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // 전투중 플레이어 유닛 레벨: UserData 의 레벨
    public static class BattleController
    {
        /// <summary>
        /// Read from UserData on every access. Nothing is cached here.
        /// </summary>
        public static int CurUnitLevel => UserData.Currency.Level;

        public static void LevelUp() => UserData.LevelUp();
    }
}
