/*
 * Skill that fires one SKO_BA_SM bullet per call to alternating sides of the host. Each shot's
 * direction comes from a SkillUtils rotation based on the AngleGap table value, plus a random yaw.
 */
using ValdaRix.Battle;
using ValdaRix.Common;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_SM : BattleSkillObject
    {
        bool isRight = false;
        const float randomAngle = 15;

        public override void Init()
        {
            SkillId = "SKO_BA_SM";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            // Starts from world right or left according to the toggle. SkillUtils then turns it
            // relative to the host's forward axis using the AngleGap value.
            var lookVector = isRight ? Vector3.right : Vector3.left;
            lookVector = SkillUtils.RotateYLookVector(hostUnit.transform.forward, lookVector, Tables.GetFloat("AngleGap"), this);
            // Adds a random yaw between -15 and 15 degrees about world up, so consecutive shots on
            // the same side spread.
            lookVector = Quaternion.AngleAxis(MAUtils.Random(-randomAngle, randomAngle), Vector3.up) * lookVector;
            var bullet = BulletPool.CreateBullet(
                SkillId,
                hostUnit: hostUnit,
                lookVectorOverride: lookVector
                );
            bullet.gameObject.SetActive(true);
            // Flipped after each shot, so sides go left, right, left, starting with left.
            isRight = !isRight;
        }
    }
}
