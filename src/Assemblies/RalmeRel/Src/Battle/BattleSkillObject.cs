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

        protected bool isTargetNeeded, isParentToHostUnit, isMovable, isHittable, _isSkillBullet, _isCheckSkillCollision;
        protected SkillDestroyTiming destroyTiming;
        protected SkillStat _level = new SkillStat(), _damageMultiplier = new SkillStat(), _size = new SkillStat(),
            _speed = new SkillStat(), _duration = new SkillStat();
        protected int[] CandidateOrder;
        protected readonly int[] animSignArr = { 1, -1 };
        protected Unit _hostUnit;
        public int ID => GetInstanceID();
        public Transform CachedTransform => transform;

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

        protected void FireSkillBullet(Unit hostUnit, Vector3 eulerOffset, float angle = 0f, bool isLeft = false)
        {
        }

        protected Vector3 GetBulletLookVector(Unit hostUnit, Vector3 eulerOffset, float angle, bool isLeft)
        {
            var look = Quaternion.Euler(eulerOffset) * hostUnit.CachedTransform.forward;
            return Quaternion.AngleAxis(isLeft ? -angle : angle, Vector3.up) * look;
        }

        protected System.Collections.Generic.List<int> CandidaluateUnit(Unit hostUnit, int count, float range)
        {
            return BattleManager.Shared.GetNearEnemies(hostUnit.CachedTransform.position, range, count).ConvertAll(u => u.Hash);
        }

        protected void DestroySelf() => Destroy(gameObject);
    }

    public enum SkillDestroyTiming { OnDone, OnHit }

    // A skill's tunable number (level, damage multiplier, size, speed, duration).
    public class SkillStat
    {
        public float Value { get; private set; }
        public void SetValue(double value) => Value = (float)value;
    }
}
