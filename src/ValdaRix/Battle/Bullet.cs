using System.Collections.Generic;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // 풀 총알 : BulletInfo 대로 앞으로 날아가 닿은 적에게 데미지
    public class Bullet : BattleObject
    {
        public bool IsHostPlayer;
        public int HostTeamId;
        public Unit HostUnit;
        public float Speed, LifeTime, DamageRate = 1f;
        BulletInfo _info;
        float _elapsed;

        public BulletInfo Info
        {
            get => _info;
            // Assigning Info resets Speed, LifeTime, DamageRate and scale, so any change to those
            // must come after it.
            set
            {
                _info = value;
                Speed = value.Speed;
                LifeTime = value.LifeTime;
                DamageRate = 1f;
                transform.localScale = Vector3.one;
            }
        }

        public void Shoot(string bulletID, Unit hostUnit, Vector3 lookVectorOverride, Vector3 forcePosition)
        {
            Info = Statics_Bullet.GetData(bulletID);
            // A zero vector counts as not given, so a bullet can't be forced to spawn exactly at
            // the world origin.
            transform.position = forcePosition != Vector3.zero ? forcePosition : hostUnit.FollowPosition + hostUnit.PivotGap;
            transform.forward = lookVectorOverride != Vector3.zero ? lookVectorOverride : hostUnit.transform.forward;
            IsHostPlayer = hostUnit.IsPlayer;
            HostTeamId = hostUnit.TeamId;
            HostUnit = hostUnit;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Reparented once per instance, keeping the world position.
        /// </summary>
        void Awake() => transform.SetParent(BattleManager.Shared.T_BulletLayer, true);

        /// <summary>
        /// Pooled bullets are reused, so lifetime restarts on each enable.
        /// </summary>
        void OnEnable() => _elapsed = 0;

        void Update()
        {
            _elapsed += Time.deltaTime;
            transform.position += transform.forward * (Speed * Time.deltaTime);

            var bm = BattleManager.Shared;
            // Player-team bullets hit Enemies. Any other team hits the allies plus the player, in
            // a list rebuilt every frame.
            var targets = HostTeamId == (int)E_Camp.PLAYER ? bm.Enemies : new List<Unit>(bm.Allies) { bm.Player };
            // The hit radius scales with x scale, e.g. HitRadius 0.5 at scale 2 gives 1.
            float radius = _info.HitRadius * transform.localScale.x;
            foreach (var target in targets)
            {
                if (!target || target.IsVoid)
                    continue;
                var gap = target.FollowPosition - transform.position;
                gap.y = 0; // 지면 평면
                // Only the first target in range is hit. The return stops the lifetime check from
                // releasing the bullet a second time.
                if (gap.magnitude <= radius)
                {
                    // Example: Attack 100, info rate 1.5 and bullet rate 1 give 150. HostUnit must
                    // be set.
                    target.TakeDamage(HostUnit.Stat.Attack * _info.DamageRate * DamageRate, HostUnit);
                    gameObject.Release();
                    return;
                }
            }
            if (_elapsed >= LifeTime)
                gameObject.Release();
        }
    }
}
