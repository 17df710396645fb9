/*
 * The base battle unit. Init fills identity, camp, stats and HP, and clears the void flag.
 * TakeDamage subtracts HP and enters the dead state at zero. Release and OnDisable mark the unit
 * void again. Every damage path checks the void and dead flags, so a pooled or dead unit ignores
 * hits until it is initialized again.
 */
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    //전투 유닛 (플레이어, 적, 소환수) : BattleManager가 Hash로 관리한다
    public class Unit : BattleObject
    {
        [Header("===[Unit]===")]
        [SerializeField] protected CharacterSkin _body;
        [SerializeField] protected string _id;
        [SerializeField] protected E_Camp _campType;
        [SerializeField] protected E_UnitState _state;
        [SerializeField] protected float _maxHP;
        [SerializeField] protected float _curHP;
        [SerializeField] protected float UnitHeight = 2.0f;

        protected UnitStat _unitStat;
        /// <summary>
        /// Starts true, so a unit that has not been initialized ignores damage.
        /// </summary>
        protected bool _isVoid = true;
        private Transform _cachedTransform;

        public UnitInfo UnitInfo { get; set; }
        /// <summary>
        /// Comes from GetHashCode, which Unit does not override.
        /// </summary>
        public int Hash => GetHashCode();
        public CharacterSkin Body => _body;
        public string ID => _id;
        public virtual string Name => _id;
        public E_Camp CampType => _campType;
        public E_UnitState State => _state;
        public bool IsVoid => _isVoid;
        public bool IsPlayer => this is Player;
        public int TeamId => (int)_campType;
        /// <summary>
        /// Caches transform on first use and refetches it if the cached one has been destroyed.
        /// </summary>
        public Transform CachedTransform => _cachedTransform ? _cachedTransform : (_cachedTransform = transform);
        public Vector3 FollowPosition => CachedTransform.position;
        /// <summary>
        /// Half the unit height straight up. The default 2.0 gives 1 unit.
        /// </summary>
        public Vector3 PivotGap => Vector3.up * (UnitHeight * 0.5f);
        public float CurHP => _curHP;
        public float MaxHP => _maxHP;
        public UnitStat Stat => _unitStat;

        //소환수 전용 (BattleManager가 Ally 목록에서 호출)
        public ActiveSkillManager ActiveSkillManager { get; protected set; }
        /// <summary>
        /// Default no-ops. Only summon subclasses are expected to answer triggers and refresh
        /// skills.
        /// </summary>
        public virtual bool IsEquaTriggerTyep(E_EquaTrigger trigger) => false;
        public virtual void OnTrigger() { }
        public virtual void OnRefreshSkill() { }

        public virtual void Init(BattleManager battleManager, string id, Vector3 startPos, UnitStat stat, Vector3 lookVector, E_Camp camp)
        {
            _id = id;
            _unitStat = stat;
            _campType = camp;
            // HP is at least 1. A null stat or an HpMax of 0 both give 1, and a current HP that is
            // full.
            _maxHP = _curHP = stat != null ? Mathf.Max(1.0f, stat.HpMax) : 1.0f;
            _state = E_UnitState.IDLE;
            _isVoid = false;
            if (_body)
                _body.SetAnimEventTargetUnit(this);
            ResetUnit(startPos, lookVector);
        }

        public virtual void ResetUnit(Vector3 startPos, Vector3 lookVector)
        {
            CachedTransform.position = startPos;
            // A zero look vector keeps the current facing.
            if (lookVector != Vector3.zero)
                CachedTransform.forward = lookVector;
        }

        public virtual BattleWeapon GetCurWeapon() => null;

        //피격 : 체력이 0이 되면 사망 처리
        public virtual void TakeDamage(float damage, Unit attacker = null)
        {
            // Dead or void units ignore hits. Negative damage heals and is not capped here, so
            // callers cap it.
            if (_state == E_UnitState.DEAD || _isVoid)
                return;

            _curHP -= damage;
            // With 5 HP, a hit of 7 leaves -2, which is set to 0 and marked DEAD. DeadProc runs
            // once, because the next call returns early.
            if (_curHP <= 0)
            {
                _curHP = 0;
                _state = E_UnitState.DEAD;
                DeadProc();
            }
        }

        protected virtual void DeadProc()
        {
        }

        //풀에 반환
        public virtual void Release()
        {
            // Marked void before deactivating, so hits in the meantime are ignored. The activeSelf
            // check avoids releasing the same object twice.
            _isVoid = true;
            if (gameObject.activeSelf)
                gameObject.Release();
        }

        protected virtual void OnDisable()
        {
            // Any deactivation marks the unit void, even one that skips Release.
            _isVoid = true;
        }

        protected virtual void Update()
        {
        }
    }
}
