/*
 * Checks the battle HUD against the game state it shows by reading text and images at fixed paths
 * under each UI part. The first test walks through the stage labels, kill progress, the stage
 * advance after repeated kills, total power after a stat upgrade, a two-level elixir upgrade and
 * stacked toasts. The other tests cover the skill button's press, its refusal during cooldown and
 * its countdown, the bottom buttons, the exp and boss gauges, summon selection and the circular
 * gauge. Kills, timers and UI refreshes are driven by stepping the engine, so each assertion
 * follows the steps that let its change land.
 */
using Lanlezo.Statics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.UI;
using Xunit;
using static ValdaRix.Tests.Outgame;

namespace ValdaRix.Tests
{
    public class J21_BattleHUDTests
    {
        [Fact]
        public void HudFollowsKillsStageUpgradeSkillElixirAndStacksToasts()
        {
            var bm = Battle.Start();
            var hud = bm.BattleUIMain;
            int stage = UserData.Battle.Stage;
            Assert.Equal(stage.ToString(), Text(hud, "top/stageProgress/TMP_StageNum_Player"));
            Assert.Equal("Stage " + stage, Text(hud, "top/TMP_stageIntroduce"));

            string progress = Text(hud, "top/stageProgress/TMP_KillProgressText");
            Battle.KillAll(bm);
            EngineHost.Run(0.5f);
            Assert.NotEqual(progress, Text(hud, "top/stageProgress/TMP_KillProgressText"));
            // Up to 40 rounds of kills and half-second waits run, stopping once the stage number
            // moves, so a stage that never advances fails the next assertion instead of looping
            // forever.
            for (int i = 0; i < 40 && UserData.Battle.Stage == stage; i++)
            {
                Battle.KillAll(bm);
                EngineHost.Run(0.5f);
            }
            Assert.Equal((stage + 1).ToString(), Text(hud, "top/stageProgress/TMP_StageNum_Player"));
            // A new stage has no remaining count until its enemies are set, so up to 600 frames
            // are stepped to wait for it, after which progress reads 0 of the new count.
            for (int i = 0; i < 600 && bm.SummonManager.RemainCount == 0; i++)
                EngineHost.Step();
            Assert.Equal($"0/{bm.SummonManager.RemainCount}", Text(hud, "top/stageProgress/TMP_KillProgressText"));
            Assert.Equal("Stage " + (stage + 1), Text(hud, "top/TMP_stageIntroduce"));
            Assert.Equal("5", Text(hud, "top/stageProgress/TMP_StageNum_Target"));
            // Setting the stage directly and stepping once shows that the target label follows the
            // stage on refresh, and the stage is then put back for the rest of the test.
            UserData.Battle.Stage = 16;
            EngineHost.Step();
            Assert.Equal("15", Text(hud, "top/stageProgress/TMP_StageNum_Target"));
            UserData.Battle.Stage = stage + 1;

            // A large gold grant lets the damage upgrade succeed, and the power label must then
            // match the new total.
            UserData.AddGold(1000000);
            Assert.True(UserData.TryUpgradeStat(E_UpgradeCategory.Offense_Damage));
            Assert.Equal(UserData.TotalPower.ToString(), Text(hud, "top/TMP_TotalPower"));

            var upgrade = hud.GetComponentInChildren<BattleUI_Upgrade>(true);
            int level = BattleController.CurUnitLevel;
            int cost1 = ValdaRix.Misc.DataEntity.GameConfig.GetMergeCost(level), cost2 = ValdaRix.Misc.DataEntity.GameConfig.GetMergeCost(level + 1);
            // The elixir covers the merge costs of this level and the next, plus one, so a single
            // press must spend cost1 and then cost2, raise the level by 2 and leave exactly 1
            // elixir.
            upgrade.CurElixir = cost1 + cost2 + 1;
            Assert.Equal("Lv." + level, Text(hud, "bottom/TMP_Level"));
            upgrade.PressingLevelUpBtn();
            EngineHost.Run(2f);
            Assert.Equal(level + 2, BattleController.CurUnitLevel);
            Assert.Equal(1, upgrade.CurElixir);
            Assert.Equal("Lv." + (level + 2), Text(upgrade, "TMP_CurLevel"));
            Assert.Equal("Lv." + (level + 2), Text(hud, "bottom/TMP_Level"));
            Assert.Equal(Text(upgrade, "TMP_CostAmount"), Text(hud, "bottom/TMP_CostAmount"));

            bm.CreateToastPopup("first", (Sprite)null);
            bm.CreateToastPopup("second", (Sprite)null);
            var toasts = hud.ToastPopups;
            Assert.Equal(2, toasts.Count);
            // The second toast sits one OffsetY below the first, and both are gone after 3
            // seconds.
            Assert.Equal(toasts[0].transform.localPosition.y - toasts[0].OffsetY, toasts[1].transform.localPosition.y);
            EngineHost.Run(3f);
            Assert.Empty(hud.ToastPopups);
        }

        [Fact]
        public void SkillButtonCastsOnReleaseRefusesAPressInCooldownWithTheMessageAndShowsTheGaugeAndTheLastSeconds()
        {
            CDelayManager.My = new CDelayManager();
            var bm = Battle.Start();
            var btn = bm.BattleUIMain.GetComponentInChildren<BattleUI_WeapSkillBtn>();
            var bg = Part<Image>(btn, "btn_bg").transform;
            var coolGuage = Part<Image>(btn, "IMG_CoolTimeGuage");
            var seconds = Part<TextMeshProUGUI>(btn, "TMP_CoolTime");

            // A press scales the background up to 1.25, and the release casts the skill, starting
            // the cooldown and restoring the scale.
            btn.OnPointerDown(new PointerEventData());
            Assert.Equal(1.25f, bg.localScale.x);
            Assert.False(btn.IsInCoolTime);
            btn.OnPointerUp(new PointerEventData());
            Assert.Equal(1f, bg.localScale.x);
            Assert.True(btn.IsInCoolTime);

            // A press during cooldown leaves the scale at 1 and shows the cooling-down toast
            // instead.
            btn.OnPointerDown(new PointerEventData());
            Assert.Equal(1f, bg.localScale.x);
            var toast = Assert.Single(bm.BattleUIMain.ToastPopups);
            Assert.Contains("The skill is cooling down.", Text(toast, "TMP_Content"));
            EngineHost.Step();
            Assert.False(seconds.enabled);
            Assert.True(coolGuage.fillAmount > 0.9f);

            // After 5.5 more seconds the seconds text turns on and reads about 2.3 to 2.6, and 3
            // further seconds end the cooldown with an empty gauge.
            EngineHost.Run(5.5f);
            Assert.True(seconds.enabled);
            Assert.InRange(float.Parse(seconds.text, System.Globalization.CultureInfo.InvariantCulture), 2.3f, 2.6f);
            EngineHost.Run(3f);
            Assert.False(btn.IsInCoolTime);
            Assert.Equal(0f, coolGuage.fillAmount);
        }

        [Fact]
        public void BottomButtonsToggleAutoSwapTheWeaponOpenTheUpgradeAndFireTheArmedSummonOnce()
        {
            var bm = Battle.Start();
            var bottom = bm.BattleUIMain.GetComponentInChildren<BattleUI_Bottom>();
            bool auto = bm.IsAuto;
            Part<Button>(bottom, "BTN_Auto").onClick.Invoke();
            Assert.Equal(!auto, bm.IsAuto);
            Assert.Equal(bm.IsAuto, bottom.VisibleAutoHighlight);

            var weapon = bm.Player.CurWeapon;
            Part<Button>(bottom, "BTN_SwapWeapon").onClick.Invoke();
            Assert.NotSame(weapon, bm.Player.CurWeapon);

            Part<Button>(bottom, "BTN_Upgrade").onClick.Invoke();
            Assert.True(bottom.UpgradeUI.VisibleContents_Upgrade);
            Assert.False(bottom.UpgradeUI.VisibleButtons);

            int fired = 0;
            // Replacing the summon click action counts how often it fires, and two clicks must
            // fire it only once.
            bm.BattleUIMain.SummonInBattleUIProp.ActionWhenClicked_SummonBtn = _ => fired++;
            Part<Button>(bottom, "BTN_SummonButton").onClick.Invoke();
            Part<Button>(bottom, "BTN_SummonButton").onClick.Invoke();
            Assert.Equal(1, fired);
        }

        [Fact]
        public void ExpGaugeFollowsTheExpRateAndTheBossBarTheLivingBoss()
        {
            var bm = Battle.Start();
            var hud = bm.BattleUIMain;
            UserData.AddExp(300);
            // The fill is the percent rate divided by 100, so a rate of 14.5 gives 0.145.
            Assert.Equal(UserData.Currency.GetCurLevelExpRate() / 100f, Part<Image>(hud, "bottom/expGuage/IMG_ExpGuageFill").fillAmount, 3);
            Assert.Contains(UserData.Currency.GetCurLevelExpRate().ToString("F1"), Text(hud, "bottom/expGuage/TMP_Rate"));
            Assert.Equal(Text(hud, "bottom/TMP_CostAmount"), Text(hud.GetComponentInChildren<BattleUI_Upgrade>(true), "TMP_CostAmount"));

            var bossBar = hud.GetComponentInChildren<BattleUI_BossHpBar>(true);
            EngineHost.Step();
            Assert.False(bossBar.Visible);
            // A boss from the level-1 boss info is created and registered so the bar can find it,
            // a quarter of its MaxHP in damage leaves the bar at 0.75, and the killing hit hides
            // the bar.
            var boss = (Enemy)bm.CreateEnemy(LocalDataManager.GetBossUnitInfo(1).key, Vector3.zero, isBoss: true);
            bm.RegistEnemy(boss);
            boss.TakeDamage(boss.MaxHP / 4, bm.Player);
            EngineHost.Step();
            Assert.True(bossBar.Visible);
            Assert.Equal(0.75f, Part<Image>(bossBar, "img_HpGuage").fillAmount, 2);
            boss.TakeDamage(boss.MaxHP, bm.Player);
            EngineHost.Step();
            Assert.False(bossBar.Visible);
        }

        [Fact]
        public void SummonSelectButtonsShowTheirTableCostAndStaySelected()
        {
            var bm = Battle.Start();
            var btn = bm.BattleUIMain.GetComponentInChildren<BTN_SummonSummon>(true);
            Assert.Equal(DataBase.Get<SummonInfo>(SummonInfo.A_N_IceMage).GoldCost.ToString(), Text(btn, "TMP_Cost"));
            Assert.False(btn.IsChecked);
            // A second click on a checked button keeps it checked rather than toggling it off.
            btn.GetComponent<Button>().onClick.Invoke();
            Assert.True(btn.IsChecked && Part<Image>(btn, "IMG_Frame").enabled);
            btn.GetComponent<Button>().onClick.Invoke();
            Assert.True(btn.IsChecked);
        }

        [Fact]
        public void CircularGuageEmptiesOverItsTimerThenHidesAndCallsOnFinished()
        {
            Game.Scene1(); // its main camera places the gauge
            var guage = SceneBuilder.Fill(SceneBuilder.NewObject("Guage").AddComponent<CircularGuage>());
            guage.gameObject.SetActive(true);
            EngineHost.Step();
            Assert.False(guage.Visible);

            int finished = 0;
            guage.OnFinished = () => finished++;
            // A one-second timer is about half empty at 0.5 seconds, and by 1.1 seconds it has
            // finished once and hidden the gauge.
            guage.StartGuage(1f);
            EngineHost.Run(0.5f);
            Assert.True(guage.Visible);
            Assert.InRange(Part<Image>(guage, "img_guage").fillAmount, 0.45f, 0.55f);
            EngineHost.Run(0.6f);
            Assert.Equal(1, finished);
            Assert.False(guage.Visible);
        }
    }
}
