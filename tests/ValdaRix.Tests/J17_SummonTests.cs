/*
 * Equips A_N_IceMage, restarts the battle and checks it joins as the single PLAYER-camp ally,
 * found by its hash. The battle UI's summon button has no action while no enemy is present and
 * gets one after a step with an enemy. That action is replaced after 3.1 seconds. The held one
 * still creates one skill object, and a second call adds none.
 */
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Battle;
using ValdaRix.Common;
using Xunit;

namespace ValdaRix.Tests
{
    public class J17_SummonTests
    {
        [Fact]
        public void EquippedSummonEntersTheBattleAndTheButtonArmedOnAnEnemyTriggersItsSkillOnce()
        {
            var bm = Battle.Start();
            UserData.AddSummonCard(SummonInfo.A_N_IceMage);
            UserData.EquipSummonAt(0, SummonInfo.A_N_IceMage);
            bm.RestartBattle();
            var ally = Assert.Single(bm.Allies);
            Assert.Equal(SummonInfo.A_N_IceMage, ally.ID);
            Assert.Same(ally, bm.GetUnitByHash(ally.Hash));
            Assert.Equal(E_Camp.PLAYER, ally.CampType);

            var prop = bm.BattleUIMain.SummonInBattleUIProp;
            bm.ReleaseAllEnemies();
            bm.RefreshSummonsInBattle();
            Assert.Null(prop.ActionWhenClicked_SummonBtn);
            bm.SummonEnemy(UnitInfo.E_Melee, Vector3.forward * 5);
            EngineHost.Step();
            var click = prop.ActionWhenClicked_SummonBtn;
            Assert.NotNull(click);
            EngineHost.Run(3.1f);
            // A new delegate is set after 3.1 seconds, yet the one held earlier is what gets
            // called below.
            Assert.NotSame(click, prop.ActionWhenClicked_SummonBtn);
            int skills = Object.FindObjectsOfType<BattleSkillObject>().Length;
            click(null);
            Assert.Equal(skills + 1, Object.FindObjectsOfType<BattleSkillObject>().Length);
            click(null);
            Assert.Equal(skills + 1, Object.FindObjectsOfType<BattleSkillObject>().Length);
            // The second call adds no skill object, and ActiveIndex is back at -1.
            Assert.Equal(-1, ally.ActiveSkillManager.ActiveIndex);

            bm.ReleaseAllAllies();
            Assert.Empty(bm.Allies);
        }
    }
}
