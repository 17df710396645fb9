/*
 * Skill that spawns one SKO_BA_MG bullet from the host per call and pushes it forward along its
 * own facing.
 */
using ValdaRix.Battle;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_MG : BattleSkillObject
    {
        public override void Init()
        {
            SkillId = "SKO_BA_MG";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            var bullet = BulletPool.CreateBullet(SkillId, hostUnit: hostUnit);
            bullet.gameObject.SetActive(true);
            // Applied after the spawn, so the bullet starts 0.2 units ahead of the default
            // position at the host.
            bullet.transform.position += bullet.transform.forward * .2f;
        }
    }
}
