using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // A pooled projectile: flies along its forward as its BulletInfo says and hits the opponents it reaches.
    public class Bullet : BattleObject
    {
        public bool IsHostPlayer;
        public int HostTeamId;
        public Unit HostUnit;
        public BulletInfo Info;
        public InteractionSignal HitSignal;
        float _elapsed;

        public void Shoot(string bulletID, Unit hostUnit, Vector3 lookVectorOverride, Vector3 forcePosition)
        {
            Info = Statics_Bullet.GetData(bulletID);
            transform.position = forcePosition != Vector3.zero ? forcePosition : hostUnit.FollowPosition + hostUnit.PivotGap;
            transform.forward = lookVectorOverride != Vector3.zero ? lookVectorOverride : hostUnit.transform.forward;
            IsHostPlayer = hostUnit.IsPlayer;
            HostTeamId = hostUnit.TeamId;
            HostUnit = hostUnit;
            gameObject.SetActive(true);
        }

        void OnEnable()
        {
            _elapsed = 0;
            HitSignal = null;
        }

        void Update()
        {
            _elapsed += Time.deltaTime;
            transform.position += transform.forward * (Info.Speed * Time.deltaTime);
            if (_elapsed >= Info.LifeTime)
                gameObject.Release();
        }
    }
}
