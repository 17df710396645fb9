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
        public void SummonedAllyIsRegisteredAndTheArmedButtonTriggersItsSkillOnce()
        {
            var bm = Battle.Start();
            bm.SummonSummon(SummonInfo.A_N_IceMage, Vector3.right, Vector3.forward);
            var ally = Assert.Single(bm.Allies);
            Assert.Same(ally, bm.GetUnitByHash(ally.Hash));
            Assert.Equal(E_Camp.PLAYER, ally.CampType);

            bm.RefreshSummonsInBattle();
            var click = bm.BattleUIMain.SummonInBattleUIProp.ActionWhenClicked_SummonBtn;
            Assert.NotNull(click);
            int skills = Object.FindObjectsOfType<BattleSkillObject>().Length;
            click(null);
            Assert.Equal(skills + 1, Object.FindObjectsOfType<BattleSkillObject>().Length);
            click(null);
            Assert.Equal(skills + 1, Object.FindObjectsOfType<BattleSkillObject>().Length);
            Assert.Equal(-1, ally.ActiveSkillManager.ActiveIndex);

            bm.ReleaseAllAllies();
            Assert.Empty(bm.Allies);
        }
    }
}
