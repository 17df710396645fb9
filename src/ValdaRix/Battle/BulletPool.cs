/*
 * Pools skill bullets and spawns them ready to fly. InitObjectPool registers one pool per bullet
 * table entry, under that entry's key and prefab path. In the same one-time step it hooks the
 * skill-bullet message to SkillUtils. Both CreateBullet overloads look up the bullet's table data
 * and spawn it at a position and facing taken from a host unit or a parent bullet. They then copy
 * ownership onto it and enable it.
 */
using ValdaRix.Common;
using System.Diagnostics.Contracts;
using Lanlezo.Statics;
using BattleGrids;

namespace ValdaRix.Battle
{
    public class BulletPool : ObjectPoolManager<Bullet>
    {
        protected static bool IsInitialized => _isInitialized;
        /// <summary>
        /// Static flag guarding InitObjectPool, so pools and the message handler are set up only
        /// once.
        /// </summary>
        static bool _isInitialized = false;

        public static void InitObjectPool()
        {
            if (IsInitialized)
                return;

            Statics_Bullet
                .ForEach_BulletInfoList(info =>
                {
                    InitPool(info.key, info.PrefabLoadHref);
                });
            // Registered inside the guarded block, so the handler is set on the first
            // InitObjectPool call only.
            SingletonScriptableObject<MessageDispatcher_Layer1>.instance.SetHandler(SkillUtils.MSG_CREATE_SKILL_BULLET, SkillUtils.OnSkillBulletMessage);

            _isInitialized = true;
        }

        /// <summary>
        /// Both overloads require only bulletName, so callers name the host argument (hostUnit: or
        /// hostBullet:) to choose one. The host is read on every path here, so it must not be null.
        /// </summary>
        public static Bullet CreateBullet(string bulletName, Unit hostUnit = null, UnityEngine.Vector3 lookVectorOverride = default, UnityEngine.Vector3 forcePosition = default)
        {
            var info = Statics_Bullet.GetData(bulletName);
            // Vector3.zero means the position was not given, and the bullet starts at the host's
            // follow position plus its pivot gap. For example, (2,0,5) plus (0,1,0) gives (2,1,5).
            // An exact origin spawn cannot be requested this way.
            if (forcePosition == UnityEngine.Vector3.zero)
                forcePosition = hostUnit.FollowPosition + hostUnit.PivotGap;

            // A zero lookVectorOverride falls back to the host unit's forward axis.
            var nObj = Spawn(bulletName, forcePosition, lookVectorOverride == UnityEngine.Vector3.zero ? hostUnit.transform.forward : lookVectorOverride, null);

            nObj.Info = info;
            nObj.IsHostPlayer = hostUnit.IsPlayer;
            nObj.HostTeamId = hostUnit.TeamId;
            nObj.HostUnit = hostUnit;

            nObj.gameObject.SetActive(true);

            return nObj;
        }

        /// <summary>
        /// Variant that spawns from a parent bullet. Position and facing default to the parent's
        /// transform, and the player flag, team and host unit are copied from the parent.
        /// </summary>
        public static Bullet CreateBullet(string bulletName, Bullet hostBullet = null, UnityEngine.Vector3 lookVectorOverride = default, UnityEngine.Vector3 forcePosition = default)
        {
            var info = Statics_Bullet.GetData(bulletName);
            if (forcePosition == UnityEngine.Vector3.zero)
                forcePosition = hostBullet.transform.position;

            var nObj = Spawn(bulletName, forcePosition, lookVectorOverride == UnityEngine.Vector3.zero ? hostBullet.transform.forward : lookVectorOverride, null);

            nObj.Info = info;
            nObj.IsHostPlayer = hostBullet.IsHostPlayer;
            nObj.HostTeamId = hostBullet.HostTeamId;
            nObj.HostUnit = hostBullet.HostUnit;

            nObj.gameObject.SetActive(true);

            return nObj;
        }
    }
}
