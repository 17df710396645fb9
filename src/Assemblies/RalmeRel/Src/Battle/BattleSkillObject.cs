using ValdaRix.Battle;
using Lanlezo.Statics;

using UnityEngine;

namespace ValdaRix.Battle
{
    public class BattleSkillObject : MonoBehaviour
    {
        protected string SkillId;
        public SkillInfo Info => _info;
        SkillInfo _info;
        bool _isInitialized = false;

        public virtual void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null) { }
        public virtual void DoSkill(Unit hostUnit, Vector3 lookVector) { }
        public virtual void FireSingleSkillBullet(int bulletIndex) { }

        void Start()
        {
        }

        public virtual void Init()
        {
            _info = Statics_Skill.GetData(SkillId);
        }
    }
}
