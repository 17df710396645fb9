/*
 * Turns static unit data and the user's saved stats into numbers the player reads. The Info_
 * properties rebuild their result on each access, so they always reflect the current level and
 * stats. StatManager maps ability points from UnitAbility to combat values, using per-upgrade
 * factors from RemoteConfig. The same user stats also feed DefaultStat.
 */
using System.Collections.Generic;
using System.Numerics;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    //플레이어가 읽는 정적 정보 (DataBase에서 읽는다)
    public static class Infos
    {
        /// <summary>
        /// Builds a new list from DataBase on every access, so cache it when iterating repeatedly.
        /// </summary>
        public static List<WeaponInfo> Info_SortedWeapon => DataBase.GetValuesToList<WeaponInfo>(DataBase.TYPE_BY.ID);

        /// <summary>
        /// Creates a new DefaultStat each call, reading the player's UnitInfo and the current saved
        /// level.
        /// </summary>
        public static DefaultStat Info_DefaultStat => new DefaultStat(UnitInfo.GetData(UnitInfo.Player));

        public static StatManager statManager { get; } = new StatManager();

        public class DefaultStat
        {
            public int power;
            public float detectRange;
            public BigInteger requireExp;
            public int _Level;
            public float colliderSize;

            public DefaultStat(UnitInfo info)
            {
                _Level = UserData.Currency.Level;
                // The cast truncates toward zero, so an Attack of 12.9 becomes a power of 12.
                power = (int)UserData.GetPlayerStat().Attack;
                detectRange = info.BattleRange;
                requireExp = LocalDataManager.GetNextLevelUpRequireExp_Player(_Level);
                // Half of HpBarSize, so a bar size of 2 gives a collider size of 1.
                colliderSize = info.HpBarSize * 0.5f;
            }
        }

        //능력치 포인트 -> 전투 수치
        public class StatManager
        {
            static UnitInfo PlayerInfo => UnitInfo.GetData(UnitInfo.Player);

            /// <summary>
            /// Each point adds 1% of the base speed. A base speed of 5 with 20 points gives 5 * 1.2
            /// = 6.
            /// </summary>
            public float GetInfo_MoveSpeed(int speed) => PlayerInfo.MoveSpeed * (1 + speed * 0.01f);
            /// <summary>
            /// Defense plus resolve is capped at 100 before scaling, so the rate never exceeds 1.0.
            /// For example, 30 + 10 gives 0.4.
            /// </summary>
            public float GetInfo_DamageReductionRate(int resolve) => Mathf.Min(UserData.GetPlayerStat().Defense + resolve, 100f) * 0.01f;
            /// <summary>
            /// Additive rather than percentage: resolve times the remote per-upgrade HP value is
            /// added to the saved HpMax.
            /// </summary>
            public float GetInfo_Vit(int resolve) => UserData.GetPlayerStat().HpMax + resolve * RemoteConfig.GetFloat(RemoteConfig.Stat_PerUpg_MaxHp);
            public float GetInfo_ShortDamageBonusRate(int strength) => strength * RemoteConfig.GetFloat(RemoteConfig.Stat_PerUpg_Atk) * 0.01f;
            /// <summary>
            /// Percent values are converted to a 0–1 fraction. Agility and power (below) use the
            /// same formula with the same crit-rate factor.
            /// </summary>
            public float GetInfo_ShortTriggerChance(int agility) => (UserData.GetPlayerStat().CriticalChance + agility * RemoteConfig.GetFloat(RemoteConfig.Stat_PerUpg_CritRate)) * 0.01f;
            public float GetInfo_AttSpeed(int agility) => PlayerInfo.AtkSpd + agility * RemoteConfig.GetFloat(RemoteConfig.Stat_PerUpg_AtkSpd);
            /// <summary>
            /// There is no clamp. A dodge rate of 10 with 5 intellect gives 1 - 0.1 + 0.05 = 0.95,
            /// and the result exceeds 1 when intellect is larger than the dodge rate.
            /// </summary>
            public float GetInfo_HitRate(int intellect) => 1f - UserData.GetPlayerStat().DodgeRate * 0.01f + intellect * 0.01f;
            public float GetInfo_IgnoreArmor(int intellect) => intellect * 0.01f;
            public float GetInfo_LongTriggerChance(int power) => (UserData.GetPlayerStat().CriticalChance + power * RemoteConfig.GetFloat(RemoteConfig.Stat_PerUpg_CritRate)) * 0.01f;
            public float GetInfo_ExplosionArea(int power) => 1f + power * 0.01f;
            /// <summary>
            /// Power is scaled by the crit-damage percent. With 10 power and CriticalDamage 50, the
            /// result is 10 * 1.5 = 15.
            /// </summary>
            public float GetInfo_ExplosionAttack(int power) => power * (1f + UserData.GetPlayerStat().CriticalDamage * 0.01f);
        }
    }

    //플레이어 능력치 포인트
    public class UnitAbility
    {
        /// <summary>
        /// The setters are private, so values change only through the Update methods below, which
        /// overwrite rather than add.
        /// </summary>
        public int Strength { get; private set; }
        public int Intellect { get; private set; }
        public int Power { get; private set; }
        public int Resolve { get; private set; }
        public int Agility { get; private set; }
        public int Speed { get; private set; }

        public void UpdateStrength(int v) => Strength = v;
        public void UpdateIntellect(int v) => Intellect = v;
        public void UpdatePower(int v) => Power = v;
        public void UpdateResolve(int v) => Resolve = v;
        public void UpdateAgility(int v) => Agility = v;
        public void UpdateSpeed(int v) => Speed = v;
    }

    public class ColliderManager
    {
        public static ColliderManager My { get; } = new ColliderManager();

        public void RegisterCollider(Collider collider) { }
    }

    //무기 교체 연출 : 무기 실루엣을 잠시 띄운다
    public class BattlePopupManager
    {
        public static BattlePopupManager My { get; } = new BattlePopupManager();

        /// <summary>
        /// The object is parented to the battle effect layer while keeping its world pose, and is
        /// destroyed after 0.5 seconds. Callers must not keep the returned reference past that.
        /// </summary>
        public GameObject CreateChangeWeaponFX(UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, Sprite silhouette)
        {
            var fx = new GameObject("ChangeWeaponFX");
            fx.transform.SetPositionAndRotation(position, rotation);
            fx.transform.SetParent(BattleManager.Shared.T_EffectLayer, true);
            fx.AddComponent<SpriteRenderer>().sprite = silhouette;
            Object.Destroy(fx, 0.5f);
            return fx;
        }
    }
}
