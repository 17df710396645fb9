/*
 * Skill that fires one pooled bullet per call, alternating between the SKO_BA_DB_Left and
 * SKO_BA_DB_Right ids and starting with Left.
 */
using ValdaRix.Battle;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    public class SKO_BA_DB : BattleSkillObject
    {
        bool _isRight = false;

        public override void Init()
        {
            SkillId = "SKO_BA_DB";
            base.Init();
        }

        public override void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null)
        {
            var s = _isRight ? "SKO_BA_DB_Right" : "SKO_BA_DB_Left";
            BulletPool.CreateBullet(s, hostUnit: hostUnit);
            // Flipped after each shot, so calls go Left, Right, Left, and so on.
            _isRight = !_isRight;
        }
    }
}
