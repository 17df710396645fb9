/*
 * Skill that fires one pooled bullet per call, alternating between the SKO_BA_RV_Left and
 * SKO_BA_RV_Right ids and starting with Left.
 */
using ValdaRix.Battle;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_RV : BattleSkillObject
    {
        bool isRight = false;

        public override void Init()
        {
            SkillId = "SKO_BA_RV";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            var s = isRight ? "SKO_BA_RV_Right" : "SKO_BA_RV_Left";
            var bullet = BulletPool.CreateBullet(s, hostUnit: hostUnit);
            bullet.gameObject.SetActive(true);
            // The toggle flips after every shot, so the side alternates on each call regardless of
            // the host.
            isRight = !isRight;
        }
    }
}
