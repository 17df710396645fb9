/*
 * Moves the onboarding step kept in UserData.Battle.OnBoardingProgress forward and shows the
 * matching outgame tutorial arrow. AddExp advances the step once the level first passes 1 at
 * JustStarted. Clicked raises the step by one and saves the battle data, stopping at
 * SummonTuto_Cleared. UpdateTutorialState shows the Upgrade arrow only at MoveTuto_Cleared and the
 * Summon arrow only at LevelUpTuto_Cleared.
 */
using System.Numerics;
using ValdaRix.Common;
using static ValdaRix.Common.UserData.UserData_Battle;

namespace ValdaRix.Battle
{
    // 온보딩 단계 (UserData.Battle.OnBoardingProgress) 와 다음 단계 화살표
    public static class TutorialManager
    {
        public static void AddExp(BigInteger exp)
        {
            UserData.AddExp(exp);
            // 레벨이 처음 오르면 레벨업 튜토리얼로
            if (UserData.Battle.OnBoardingProgress == (int)E_OnBoardingProgress.JustStarted && UserData.Currency.Level > 1)
            {
                Clicked();
                UpdateTutorialState();
            }
        }

        public static void Clicked()
        {
            if (UserData.Battle.OnBoardingProgress >= (int)E_OnBoardingProgress.SummonTuto_Cleared)
                return;
            UserData.Battle.OnBoardingProgress++;
            UserData.Save(UserData.E_UserDataType.Battle);
        }

        public static void UpdateTutorialState()
        {
            var outgameUI = BattleManager.Shared.OutgameUIMain;
            int progress = UserData.Battle.OnBoardingProgress;
            outgameUI.GO_TutoArrow_Upgrade.SetActive(progress == (int)E_OnBoardingProgress.MoveTuto_Cleared);
            outgameUI.GO_TutoArrow_Summon.SetActive(progress == (int)E_OnBoardingProgress.LevelUpTuto_Cleared);
        }
    }
}
