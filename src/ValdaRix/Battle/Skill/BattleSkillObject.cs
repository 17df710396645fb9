/*
 * Base component for battle skills. Create resolves a skill id to a subclass by reflection and
 * attaches it to a new GameObject at the host's position. It then runs the subclass Init, which
 * sets the id and loads table info, and parents the object to the host when flagged. DoSkill is
 * the trigger that subclasses override. The base version either turns a host-attached skill toward
 * a look vector or fires one bullet per level through FireSkillBullet, which applies the damage
 * and size stats to each pooled bullet.
 */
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

        /// <summary>
        /// Protected flags default to false; only this class or a subclass can set them.
        /// </summary>
        protected bool isTargetNeeded, isParentToHostUnit, isMovable, isHittable, _isSkillBullet, _isCheckSkillCollision;
        protected SkillDestroyTiming destroyTiming;
        /// <summary>
        /// Each stat is 0 until SetValue is called. FireSkillBullet reads _damageMultiplier and
        /// _size, and DoSkill truncates _level to a bullet count, so 2.7 fires 2 bullets and 0
        /// fires none.
        /// </summary>
        protected SkillStat _level = new SkillStat(), _damageMultiplier = new SkillStat(), _size = new SkillStat(),
            _speed = new SkillStat(), _duration = new SkillStat();
        protected int[] CandidateOrder;
        protected readonly int[] animSignArr = { 1, -1 };
        protected Unit _hostUnit, _targetUnit;
        public string ID => SkillId;
        public Transform CachedTransform => transform;

        /// <summary>
        /// Without a look vector, a free skill aims along the host's forward axis. A host-attached
        /// skill does nothing in this base version.
        /// </summary>
        public virtual void DoSkill(Unit hostUnit, Unit aimingTargetUnit = null) { if (!isParentToHostUnit) DoSkill(hostUnit, hostUnit.CachedTransform.forward); }
        public virtual void DoSkill(Unit hostUnit, Vector3 lookVector)
        {
            _hostUnit = hostUnit;
            //호스트에 붙는 스킬은 조준 방향으로 돌아서 쏜다
            if (isParentToHostUnit)
            {
                // The host is rotated before the unit-based overload runs, so that overload sees
                // the new facing.
                hostUnit.CachedTransform.forward = lookVector;
                // null can bind only to the Unit parameter, because Vector3 is a struct, so this
                // calls the other overload and not itself.
                DoSkill(hostUnit, null);
            }
            // 호스트에 붙는 스킬은 직접 쏘고, 나머지는 총알을 하나씩 보낸다
            if (_isSkillBullet && !isParentToHostUnit)
                for (int i = 0; i < (int)_level.Value; i++)
                    FireSingleSkillBullet(i);
        }
        /// <summary>
        /// The base version ignores bulletIndex and fires straight along the host's forward axis. A
        /// subclass can override it to vary each bullet in the level loop.
        /// </summary>
        public virtual void FireSingleSkillBullet(int bulletIndex) { FireSkillBullet(_hostUnit, Vector3.zero); }

        void Start()
        {
        }

        public virtual void Init()
        {
            _info = Statics_Skill.GetData(SkillId);
        }

        // 스킬 id 의 스킬 오브젝트 생성 (클래스 : id, SKO_ + id, SK_ 를 뺀 SKO_ + id)
        public static BattleSkillObject Create(string skillId, Unit hostUnit)
        {
            // For an id "SK_Fire" the lookup tries ValdaRix.Battle.SK_Fire, then
            // ValdaRix.Battle.SKO_SK_Fire, then ValdaRix.Battle.SKO_Fire. The first type found
            // wins, and null is returned when none exists.
            string ns = typeof(BattleSkillObject).Namespace + ".";
            var type = System.Type.GetType(ns + skillId) ?? System.Type.GetType(ns + "SKO_" + skillId)
                ?? System.Type.GetType(ns + "SKO_" + skillId.Replace("SK_", ""));
            if (type == null)
                return null;
            var sko = (BattleSkillObject)new GameObject(skillId).AddComponent(type);
            // SkillId and the host are set before Init, but subclasses overwrite SkillId in Init
            // with their own constant. The table lookup in Init therefore uses that constant.
            sko.SkillId = skillId;
            sko._hostUnit = hostUnit;
            sko.CachedTransform.position = hostUnit.CachedTransform.position;
            sko.Init();
            // If Init left Info null, it is loaded here with the requested id.
            sko._info ??= Statics_Skill.GetData(skillId);
            // Checked after Init, so a flag set there takes effect. Passing true keeps the world
            // position while the object is parented.
            if (sko.isParentToHostUnit)
                sko.CachedTransform.SetParent(hostUnit.CachedTransform, true);
            return sko;
        }

        // 호스트에서 이 스킬의 총알 발사
        protected void FireSkillBullet(Unit hostUnit, Vector3 eulerOffset, float angle = 0f, bool isLeft = false)
        {
            // Naming hostUnit selects the unit overload of CreateBullet. Stats are applied after
            // the spawn, so a _size of 1.5 scales the bullet to (1.5,1.5,1.5).
            var bullet = BulletPool.CreateBullet(SkillId, hostUnit: hostUnit, lookVectorOverride: GetBulletLookVector(hostUnit, eulerOffset, angle, isLeft));
            bullet.DamageRate = _damageMultiplier.Value;
            bullet.transform.localScale = Vector3.one * _size.Value;
        }

        protected Vector3 GetBulletLookVector(Unit hostUnit, Vector3 eulerOffset, float angle, bool isLeft)
        {
            // Rotates the host's forward axis by the Euler offset, then yaws it about world up by
            // angle, negated when isLeft. Forward (0,0,1) with angle 30 and isLeft gives about
            // (-0.5,0,0.87).
            var look = Quaternion.Euler(eulerOffset) * hostUnit.CachedTransform.forward;
            return Quaternion.AngleAxis(isLeft ? -angle : angle, Vector3.up) * look;
        }

        protected System.Collections.Generic.List<int> GetCandidateUnits(Unit hostUnit, int count, float range)
        {
            // Returns only each nearby enemy's Hash, within range and capped at count, in the
            // order BattleManager returns them.
            return BattleManager.Shared.GetNearEnemies(hostUnit.CachedTransform.position, range, count).ConvertAll(u => u.Hash);
        }

        /// <summary>
        /// Unity's Destroy removes the object at the end of the frame, not immediately.
        /// </summary>
        protected void DestroySelf() => Destroy(gameObject);
    }

    public enum SkillDestroyTiming { OnDone, OnHit }

    // 스킬 수치 (레벨, 데미지 배율, 크기, 속도, 지속시간)
    public class SkillStat
    {
        public float Value { get; private set; }
        /// <summary>
        /// Callers pass a double, which is narrowed to float when stored.
        /// </summary>
        public void SetValue(double value) => Value = (float)value;
    }
}
