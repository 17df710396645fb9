using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Battle
{
    //플레이어가 들고 있는 무기 : 기본 공격, 스킬 발동과 쿨타임
    public class BattleWeapon : MonoBehaviour
    {
        [SerializeField] private WeaponInfo _info_Weapon;
        [SerializeField] private Collider _collider;
        public bool _isUsing;
        BattleSkillObject _basicAttack;
        readonly System.Collections.Generic.Dictionary<string, BattleSkillObject> _skills = new();
        float _basicAttackDelay;

        public WeaponInfo Info_Weapon { get => _info_Weapon; set => _info_Weapon = value; }
        public Collider Collider => _collider;

        /// <summary>
        /// Any type other than Skill_1 and Skill_2 maps to Sk3_Id.
        /// </summary>
        public string GetSkillId(SkillType type) => type == SkillType.Skill_1 ? _info_Weapon.Sk1_Id : type == SkillType.Skill_2 ? _info_Weapon.Sk2_Id : _info_Weapon.Sk3_Id;

        public void AttachWeaponOnThis()
        {
            var body = BattleManager.Shared.Player.Body;
            if (body)
                transform.SetParent(body.T_WeaponAnchor, false);
        }

        public void ResetWeapon()
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }

        //전투 중 탐지 범위 안의 가장 가까운 적에게 기본 공격, 자동이면 스킬도 쓴다
        void Update()
        {
            // The delay counts down every frame, even while inactive, so an idle weapon can attack
            // on its first active frame.
            _basicAttackDelay -= Time.deltaTime;
            var bm = BattleManager.Shared;
            var player = bm.Player;
            // Only the player's current weapon acts, and only while it is in use during the battle
            // phase.
            if (!_isUsing || !bm.IsBattlePhase || player.CurWeapon != this)
                return;
            // Takes the first living unit in the returned list. If there is none, the player
            // neither turns nor attacks.
            var target = bm.GetNearEnemies(player.FollowPosition, player.DetectRange).Find(e => e.State != E_UnitState.DEAD);
            if (!target)
                return;
            var look = target.FollowPosition - player.FollowPosition;
            // Flattened to the ground plane so the player only turns around Y. A zero vector is
            // skipped so forward is never set to zero.
            look.y = 0;
            if (look != Vector3.zero)
                player.CachedTransform.forward = look;

            // The basic attack object is created once and reused. If Create returns null, no
            // attack happens and creation is retried next frame.
            if (_basicAttackDelay <= 0 && (_basicAttack ??= BattleSkillObject.Create(_info_Weapon.BA_Id, player)))
            {
                _basicAttackDelay = _basicAttack.Info.CoolTime;
                _basicAttack.DoSkill(player, target);
            }
            // Skill_1 + i relies on the three skill types having consecutive values. i is passed
            // as the slot index 0 to 2.
            if (bm.IsAuto)
                for (int i = 0; i < 3; i++)
                    if (!string.IsNullOrEmpty(GetSkillId(SkillType.Skill_1 + i)))
                        player.TryDoWeaponSkill(i);
        }

        void OnDestroy()
        {
            // Skill objects are destroyed explicitly along with the weapon.
            if (_basicAttack)
                Destroy(_basicAttack.gameObject);
            foreach (var sko in _skills.Values)
                if (sko)
                    Destroy(sko.gameObject);
        }

        //스킬 발동 : 쿨타임을 걸고 스킬 오브젝트를 생성한다
        public void TryUseWeapon(SkillType type, Vector3 lookVectorOverride)
        {
            string skillId = GetSkillId(type);
            if (string.IsNullOrEmpty(skillId))
                return;
            var info = Statics_Skill.GetData(skillId);
            // The key combines the weapon key and skill type, e.g. key "sw" with type value 1
            // gives "Skill_sw_1". The cooldown starts even if the skill object fails to create
            // below. Missing skill data gives a zero cooldown.
            CDelayManager.My.SetDelay($"Skill_{_info_Weapon.key}_{(int)type}", info != null ? info.CoolTime : 0);

            var player = BattleManager.Shared.Player;
            //스킬 아이디마다 스킬 오브젝트 하나를 다시 쓴다
            if (!_skills.TryGetValue(skillId, out var sko) || !sko)
                _skills[skillId] = sko = BattleSkillObject.Create(skillId, player);
            if (!sko)
                return;
            // A zero vector means no override, so the skill aims at the nearest enemy.
            if (lookVectorOverride == Vector3.zero)
                sko.DoSkill(player, BattleManager.Shared.GetNearestEnemy(player.FollowPosition));
            else
                sko.DoSkill(player, lookVectorOverride);
        }
    }

    //키별 딜레이 (쿨타임) 관리
    public class CDelayManager
    {
        public static CDelayManager My { get; set; } = new CDelayManager();

        private readonly System.Collections.Generic.Dictionary<string, (float start, float duration)> _delays = new();

        /// <summary>
        /// Setting an existing key restarts its delay from the current time.
        /// </summary>
        public void SetDelay(string key, float duration) => _delays[key] = (Time.time, duration);

        public bool HasDelay(string key) => _delays.TryGetValue(key, out var d) && Time.time < d.start + d.duration;

        /// <summary>
        /// Unknown keys and zero durations report 1, meaning ready. Example: start 10, duration 4,
        /// time 11 gives 0.25.
        /// </summary>
        public float GetDelayElapsedRate(string key) => _delays.TryGetValue(key, out var d) && d.duration > 0 ? Mathf.Clamp01((Time.time - d.start) / d.duration) : 1;
    }
}
