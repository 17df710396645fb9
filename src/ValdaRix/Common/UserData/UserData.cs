/*
 * Keeps the player's saved progress in six static per-category objects (currency, battle, upgrade
 * levels, weapons, summons, options) and provides the static methods that read and change them. A
 * typical change updates the in-memory object, raises the matching change event where one exists,
 * and calls Save for that category. Save serializes the object to JSON with Newtonsoft and writes
 * it through FileSaveUtil under the prefix "data" plus the category name. Init must run first: it
 * creates the event objects and calls LoadAll, which fills each category from its file or from
 * defaults. Total power is rebuilt from equipped summon stats plus upgrade-derived player stats,
 * and is published after upgrades, summon level-ups and equip changes.
 */
using ValdaRix.Battle;
using Lanlezo.Core;
using Lanlezo.Statics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace ValdaRix.Common
{
    public partial class UserData
    {
        /// <summary>
        /// Picks a save category. Its ToString name, appended to the file prefix, is the file name
        /// that Save and Load use, so Currency maps to "dataCurrency" and renaming a member changes
        /// which file is read.
        /// </summary>
        public enum E_UserDataType
        {
            Currency = 0,
            Battle,
            Upgrade,
            Weapon,
            Summon,
            Option
        }

        /// <summary>
        /// One owned summon in Summon.OwnList. Count is the number of spare cards that level-ups
        /// consume, and Level starts at 1 when AddSummonCard first creates the entry.
        /// </summary>
        [Serializable]
        public class SummonOwnInfo
        {
            public string Id;
            public int Level;
            public int Count;
            public int Rarity;
        }
        /// <summary>
        /// One owned weapon in Weapon.OwnList. It has the same meaning and lifecycle as
        /// SummonOwnInfo but is managed by the weapon methods.
        /// </summary>
        [Serializable]
        public class WeaponOwnInfo
        {
            public string Id;
            public int Level;
            public int Count;
            public int Rarity;
        }

        /// <summary>
        /// Gold, gem, accumulated experience and level, saved together as the Currency file. Change
        /// them through the static Add/Use/AddExp/LevelUp methods so that the events fire and the
        /// file is written.
        /// </summary>
        public class UserData_Currency : UserData_Base
        {
            [SerializeField] private BigInteger _gem;
            public BigInteger Gem
            {
                get { return _gem; }
                set { _gem = value; }
            }

            [SerializeField] private BigInteger _gold;
            public BigInteger Gold
            {
                get { return _gold; }
                set { _gold = value; }
            }

            [SerializeField] private BigInteger _exp_Acc;
            public BigInteger Exp_Acc
            {
                get { return _exp_Acc; }
                set { _exp_Acc = value; }
            }
            /// <summary>
            /// Derived, not stored: asks the exp table about Exp_Acc + 1 and returns the value it
            /// hands back through diff, ignoring the call's own return value. Newtonsoft also
            /// serializes get-only properties, so writing the Currency file evaluates this getter.
            /// </summary>
            public BigInteger Exp
            {
                get
                {
                    GameStaticDataManager.GetInstance().GetExpTable((Exp_Acc + 1), out BigInteger diff);
                    return diff;
                }
            }

            [SerializeField] private int _level;
            /// <summary>
            /// JsonProperty lets Newtonsoft assign the level through the internal setter when
            /// loading. Code outside this assembly cannot set it directly.
            /// </summary>
            [JsonProperty]
            public int Level
            {
                get { return _level; }
                internal set { _level = value; }
            }

            /// <summary>
            /// Scales the rate from LocalDataManager, called with 1 and the accumulated exp, by 100
            /// to get a percentage; a rate of 0.25 gives 25.
            /// </summary>
            public float GetCurLevelExpRate()
            {
                //현재 레벨 안에서의 진행도
                return LocalDataManager.GetExpRateByAccExp(1, Exp_Acc) * 100;
            }
        }

        public class UserData_Battle : UserData_Base
        {
            /// <summary>
            /// Ordered tutorial milestones. OnBoardingProgress stores them as a plain int, so the
            /// numeric order 0 to 3 is what gets saved and compared.
            /// </summary>
            public enum E_OnBoardingProgress
            {
                JustStarted = 0,
                MoveTuto_Cleared,
                LevelUpTuto_Cleared,
                SummonTuto_Cleared
            }

            /// <summary>
            /// Starting at 1 means a fresh save, built with new UserData_Battle() in
            /// CreateNewSaveData, begins on stage 1.
            /// </summary>
            [SerializeField] private int _stage = 1;
            public int Stage
            {
                get { return _stage; }
                set { _stage = value; }
            }
            /// <summary>
            /// True when Stage + 1 is a multiple of BOSSSTAGE_EVERY_CNT. If that constant were 10,
            /// stages 9, 19 and 29 would be boss stages, not 10 and 20.
            /// </summary>
            public bool IsBossStage => ((Stage + 1) % Define.BOSSSTAGE_EVERY_CNT) == 0;


            [SerializeField] private int _stage_Farthest;
            public int Stage_Farthest
            {
                get { return _stage_Farthest; }
                set { _stage_Farthest = value; }
            }

            [SerializeField] private bool _isAutoBattle;
            public bool IsAutoBattle
            {
                get { return _isAutoBattle; }
                set { _isAutoBattle = value; }
            }

            [SerializeField] private int _onBoardingProgress;
            public int OnBoardingProgress
            {
                get { return _onBoardingProgress; }
                set { _onBoardingProgress = value; }
            }

            public int SummonInBattleUsedCount { get; set; }
        }

        /// <summary>
        /// Upgrade level per category, indexed by the E_UpgradeCategory integer value. The list
        /// needs one slot per enum member, and CreateNewSaveData builds it that way for new saves.
        /// </summary>
        public class UserData_Upgrade : UserData_Base
        {
            [SerializeField] private List<int> _statLevels;

            public List<int> StatLevels
            {
                get { return _statLevels; }
                set { _statLevels = value; }
            }


            /// <summary>
            /// Indexes directly by the enum value, so a list shorter than the enum throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public int GetLevel(E_UpgradeCategory category)
            {
                return _statLevels[(int)category];
            }
            public int LevelUp(E_UpgradeCategory category)
            {
                int level = GetLevel(category);
                return SetLevel(category, level + 1);
            }
            /// <summary>
            /// Clamps into [0, MaxLv] of the offense table for every category, stores the result
            /// and returns it. With MaxLv 50, SetLevel(x, 57) stores 50, and LevelUp at 50 stays at
            /// 50.
            /// </summary>
            public int SetLevel(E_UpgradeCategory category, int level)
            {
                if (level < 0) { level = 0; }

                int maxLv = Upgrade_OffenseTable.Instance.MaxLv;
                if (level >= maxLv) { level = maxLv; }

                _statLevels[(int)category] = level;

                return _statLevels[(int)category];
            }
        }

        /// <summary>
        /// Weapon slots by index, where an empty string marks an empty slot, plus the list of owned
        /// weapons.
        /// </summary>
        public class UserData_Weapon : UserData_Base
        {
            [SerializeField] private List<String> _equipList;
            public List<String> EquipList
            {
                get { return _equipList; }
                set { _equipList = value; }
            }

            [SerializeField] private List<WeaponOwnInfo> _ownList = null;
            public List<WeaponOwnInfo> OwnList
            {
                get { return _ownList; }
                set { _ownList = value; }
            }
        }
        /// <summary>
        /// Summon slots by index, where an empty string marks an empty slot, plus the list of owned
        /// summons.
        /// </summary>
        public class UserData_Summon : UserData_Base
        {
            [SerializeField] private List<string> _equipList = null;
            public List<string> EquipList
            {
                get { return _equipList; }
                set { _equipList = value; }
            }

            [SerializeField] private List<SummonOwnInfo> _ownList;
            public List<SummonOwnInfo> OwnList
            {
                get { return _ownList; }
                set { _ownList = value; }
            }
        }
        /// <summary>
        /// Player toggles for haptics and sound, saved as the Option category.
        /// </summary>
        public class UserData_Option : UserData_Base
        {
            [SerializeField] private bool _haptic;
            public bool Haptic
            {
                get { return _haptic; }
                set { _haptic = value; }
            }

            [SerializeField] private bool _sound;
            public bool Sound
            {
                get { return _sound; }
                set { _sound = value; }
            }

        }


        /// <summary>
        /// The live data objects. Load and CreateNewSaveData replace _currency and _battle
        /// wholesale, but they only assign lists into the existing Upgrade, Weapon and Summon
        /// objects. A held reference to Currency or Battle therefore goes stale after loading,
        /// while references to the other three stay current.
        /// </summary>
        public static UserData_Currency _currency = new UserData_Currency();
        public static UserData_Currency Currency { get { return _currency; } }

        public static UserData_Battle _battle = new UserData_Battle();
        public static UserData_Battle Battle { get { return _battle; } }

        public static UserData_Upgrade _upgrade = new UserData_Upgrade();
        public static UserData_Upgrade Upgrade { get { return _upgrade; } }

        public static UserData_Weapon _weapon = new UserData_Weapon();
        public static UserData_Weapon Weapon { get { return _weapon; } }

        public static UserData_Summon _summon = new UserData_Summon();
        public static UserData_Summon Summon { get { return _summon; } }

        public static UserData_Option _option = new UserData_Option();
        public static UserData_Option Option { get { return _option; } }

        /// <summary>
        /// The last value pushed by UpdateTotalPower, narrowed to int. TotalPower itself is
        /// recomputed on every read.
        /// </summary>
        public static int _totalPower = 0;
        public static MyIntEvent OnChangedTotalPower { get; private set; }
        /// <summary>
        /// Recomputed on each read as the power of the combined equipped-summon stats plus the
        /// power of the player's upgrade stats. Both parts are ints, added before widening to
        /// BigInteger.
        /// </summary>
        public static BigInteger TotalPower
        {
            get
            {
                return GetAllEquippedSummonPower() +
                    GetPowerByStat(GetPlayerStat());
            }
        }
        public static MyBigIntEvent OnChangedGoldEvent { get; private set; }
        public static MyBigIntEvent OnChangedGemEvent { get; private set; }
        public static MyBigIntEvent OnChangedExpEvent { get; private set; }
        public static MyIntEvent OnChangedLevelEvent { get; private set; }

        private static readonly bool LOG = false;
        private static readonly string FILE_NAME_PREFIX = "data";

        private static bool EnableEncript => !Config.IsProductionPhase();



        public static bool Initialized { get; set; }
        /// <summary>
        /// Initialized is false while LoadAll runs and true afterwards. Events are created only
        /// when null, so calling Init again keeps existing subscribers. They are created before
        /// LoadAll because loading can already call EquipWeaponAt, which publishes total power.
        /// </summary>
        public static void Init()
        {
            Initialized = false;
            OnChangedTotalPower ??= new MyIntEvent();
            OnChangedGoldEvent ??= new MyBigIntEvent();
            OnChangedGemEvent ??= new MyBigIntEvent();
            OnChangedExpEvent ??= new MyBigIntEvent();
            OnChangedLevelEvent ??= new MyIntEvent();
            LoadAll();

            Initialized = true;
        }

        /// <summary>
        /// Only reads the balance, apart from the optional localized toast. UseGold repeats this
        /// same check before spending.
        /// </summary>
        public static bool CheckGoldEnough(BigInteger amount, bool popup = false)
        {
            if (Currency.Gold >= amount)
            {
                return true;
            }

            if (popup)
            {
                string message = "ErrorMsg_GoldNotEnough".Locale();
                Define.ShowToastPopup(message);
            }
            return false;
        }
        /// <summary>
        /// The amount is added as given, so a negative value lowers the balance without the check
        /// UseGold performs. The event receives the new total, not the delta.
        /// </summary>
        public static void AddGold(BigInteger amount, bool isShowAbsorbFX = false)
        {
            Currency.Gold = (Currency.Gold + amount);

            OnChangedGoldEvent?.Invoke(Currency.Gold);
            Save(E_UserDataType.Currency);
        }

        /// <summary>
        /// Runs in order: check, subtract, raise the event with the new balance, then save
        /// Currency. On a shortfall nothing changes and false is returned, with a toast only when
        /// popup is true.
        /// </summary>
        public static bool UseGold(BigInteger amount, bool popup = false)
        {
            bool enough = CheckGoldEnough(amount, popup);

            if (enough == false)
            {
                return false;
            }

            Currency.Gold -= amount;
            OnChangedGoldEvent?.Invoke(Currency.Gold);
            Save(E_UserDataType.Currency);

            return true;
        }

        public static bool CheckGemEnough(BigInteger amount, bool popup = false)
        {
            if (Currency.Gem >= amount)
            {
                return true;
            }

            if (popup)
            {
                string message = "ErrorMsg_GemNotEnough".Locale();
                Define.ShowToastPopup(message);
            }

            return false;
        }
        /// <summary>
        /// Same flow as AddGold: update, raise OnChangedGemEvent with the new total, then write the
        /// Currency file.
        /// </summary>
        public static void AddGem(BigInteger amount)
        {
            Currency.Gem += amount;
            OnChangedGemEvent?.Invoke(Currency.Gem);

            Save(E_UserDataType.Currency);
        }
        /// <summary>
        /// Mirrors UseGold for gems: the check shows the optional toast, and only a successful
        /// spend raises the event and saves.
        /// </summary>
        public static bool UseGem(BigInteger amount, bool popup = false)
        {
            bool enough = CheckGemEnough(amount, popup);

            if (enough == false)
            {
                return false;
            }

            Currency.Gem -= amount;
            OnChangedGemEvent?.Invoke(Currency.Gem);
            Save(E_UserDataType.Currency);

            return true;
        }

        /// <summary>
        /// The event carries the accumulated total, not the progress within the level. The loop
        /// then calls LevelUp once for each step the value returned by GetExpTable for Exp_Acc + 1
        /// stays above Currency.Level. At level 3 with a returned value of 5, LevelUp runs twice.
        /// Each LevelUp also saves, so gaining several levels writes the Currency file several
        /// times before the final save.
        /// </summary>
        public static void AddExp(BigInteger amount)
        {

            Currency.Exp_Acc += amount;
            OnChangedExpEvent?.Invoke(Currency.Exp_Acc);
            //경험치 곡선의 다음 레벨에 닿은 만큼 레벨업
            while (GameStaticDataManager.GetInstance().GetExpTable(Currency.Exp_Acc + 1, out _) > Currency.Level)
                LevelUp();

            Save(E_UserDataType.Currency);
        }

        /// <summary>
        /// Adds levels directly with no exp check. AddExp uses the default of 1 per step.
        /// </summary>
        public static void LevelUp(int amount = 1)
        {
            Currency.Level += amount;
            OnChangedLevelEvent?.Invoke(Currency.Level);

            Save(E_UserDataType.Currency);
        }

        /// <summary>
        /// Every power figure in this class, including TotalPower and the per-summon values, goes
        /// through this explicit int cast of the stat's power.
        /// </summary>
        public static int GetPowerByStat(UnitStat stat)
        {
            // Stat에 따른 전투력 계산 로직  
            return (int)stat.GetPower();
        }

        /// <summary>
        /// Rebuilds power from scratch and publishes it. Call it after anything that changes
        /// equipped items, summon levels or upgrade levels. ToInt narrows the BigInteger for the
        /// int event.
        /// </summary>
        static void UpdateTotalPower()
        {
            _totalPower = TotalPower.ToInt();
            OnChangedTotalPower?.Invoke(_totalPower);
        }

        /// <summary>
        /// The Acc upgrade effect is treated as a fraction and the constants as percents. An effect
        /// of 0.05 with a base of 5 gives 5 + 5 = 10, capped at CRIT_RATE_MAX_RATE, and returned as
        /// 0.1. A missing row logs a stack trace and returns 0, not the base rate.
        /// </summary>
        public static float GetCritRate()
        {
            var track = UserData.Upgrade.GetLevel(E_UpgradeCategory.Acc);

            var upgradeData = Upgrade_AccTable.Instance
                .GetData(AccuracyTable.ToKey(track));

            if (upgradeData == null)
            {
                LogUtil.LogWarn("Tobi_LogArlen " + new System.Diagnostics.StackTrace().ToString());
                return 0;
            }

            var plusRate = upgradeData.Effect * 100;
            var resultRate = plusRate + Consts.CRIT_RATE;
            var dat = Mathf.Min(resultRate, Consts.CRIT_RATE_MAX_RATE);

            return dat * 0.01f;
        }

        /// <summary>
        /// Returns the CriticalDmg upgrade effect divided by 100, so an effect of 150 gives 1.5. A
        /// missing row returns 0.
        /// </summary>
        public static float GetCritDmgMult()
        {
            var track = UserData.Upgrade.GetLevel(E_UpgradeCategory.CriticalDmg);

            var upgradeData = Upgrade_VitalStrikeTable.Instance
                .GetData(VitalStrikeTable.ToKey(track));

            if (upgradeData == null) { return 0; }

            return upgradeData.Effect * 0.01f;
        }

        /// <summary>
        /// Stats come from the level-table row for the summon's owned level. An unowned id or a
        /// missing row yields a freshly constructed UnitStat. An unowned id also logs an error
        /// through GetSummonOwnInfo.
        /// </summary>
        public static UnitStat GetSummonStat(string summonId)
        {
            UnitStat stat = new UnitStat();
            var info = GetSummonOwnInfo(summonId);
            if (info == null)
            {
                return stat;
            }

            string key = SummonLevelTable.ToKey(summonId, info.Level);
            var summonLevelData = SummonLevelTable.Instance.GetData(key);

            if (summonLevelData == null)
            {
                LogUtil.LogWarn($"Is there not {key} key in table?");
                return stat;
            }

            return summonLevelData.Stat;
        }

        /// <summary>
        /// Power of a single summon at its owned level. This is the same conversion the total uses,
        /// but applied to one summon.
        /// </summary>
        public static int GetSummonPower(string summonId)
        {
            UnitStat stat = GetSummonStat(summonId);
            return GetPowerByStat(stat);
        }

        /// <summary>
        /// Adds up the stats of all non-empty slots first and converts only once. The result is the
        /// power of the combined stat, which equals the sum of each GetSummonPower only if GetPower
        /// is additive.
        /// </summary>
        public static int GetAllEquippedSummonPower()
        {
            List<string> equippedList = Summon.EquipList;
            UnitStat statResult = new UnitStat();

            for (int i = 0; i < equippedList.Count; i++)
            {
                string summonId = equippedList[i];

                if (string.IsNullOrEmpty(summonId))
                {
                    continue;
                }

                UnitStat equippedStat = GetSummonStat(summonId);
                statResult += equippedStat;
            }

            return GetPowerByStat(statResult);
        }

        /// <summary>
        /// Walks every E_UpgradeCategory, builds a row key from the category number and its level,
        /// and adds the fields of that category's table row. A category with no row, or with no
        /// case below, adds nothing. Every table is looked up with the key built by
        /// Upgrade_OffenseTable.ToKey, so all of them must use that key format.
        /// </summary>
        public static UnitStat GetPlayerStat()
        {
            UnitStat stat = new UnitStat();

            foreach (E_UpgradeCategory category in Enum.GetValues(typeof(E_UpgradeCategory)))
            {
                int level = Upgrade.GetLevel(category);
                string upgradeKey = Upgrade_OffenseTable.ToKey((int)category, level);

                switch (category)
                {
                    case E_UpgradeCategory.Offense_Damage:
                        UnitStat damageStat = new UnitStat();

                        // This break leaves the switch only, so the foreach still goes on to the
                        // next category.
                        if (Upgrade_OffenseTable.Instance.TryGetValue(upgradeKey, out var offenseData) != true)
                        {
                            break;
                        }


                        damageStat.Attack += offenseData.Attack;
                        damageStat.CriticalChance += offenseData.CriticalChance;
                        damageStat.CriticalDamage += offenseData.CriticalDamage;

                        stat += damageStat;
                        break;
                    case E_UpgradeCategory.Defence:
                        if (Upgrade_DefenceTable.Instance.TryGetValue(upgradeKey, out var defenceData) == true)
                        {
                            UnitStat defenceStat = new UnitStat();
                            defenceStat.Defense += defenceData.Defense;

                            stat += defenceStat;
                        }
                        break;
                    case E_UpgradeCategory.Hp:
                        if (Upgrade_HpTable.Instance.TryGetValue(upgradeKey, out var hpData) == true)
                        {
                            UnitStat hpStat = new UnitStat();
                            hpStat.HpMax += hpData.MaxHp;

                            stat += hpStat;
                        }
                        break;
                    // Accuracy contributes to CriticalChance here, which is the same stat the
                    // offense row also adds to.
                    case E_UpgradeCategory.Acc:
                        if (Upgrade_AccTable.Instance.TryGetValue(upgradeKey, out var accuracyData) == true)
                        {
                            UnitStat acceStat = new UnitStat();
                            acceStat.CriticalChance += accuracyData.CriticalRate;

                            stat += acceStat;
                        }
                        break;
                    case E_UpgradeCategory.Dodge:
                        if (Upgrade_DodgeTable.Instance.TryGetValue(upgradeKey, out var dodgeData) == true)
                        {
                            UnitStat dodgeStat = new UnitStat();
                            dodgeStat.DodgeRate += dodgeData.MissRate;

                            stat += dodgeStat;
                        }
                        break;
                    case E_UpgradeCategory.CriticalDmg:
                        if (Upgrade_VitalStrikeTable.Instance.TryGetValue(upgradeKey, out var criticalData) == true)
                        {
                            UnitStat critStat = new UnitStat();
                            critStat.CriticalDamage += criticalData.CriticalDmg;

                            stat += critStat;
                        }
                        break;
                }
            }

            return stat;
        }

        /// <summary>
        /// Same result as Upgrade.GetLevel, with a log line added.
        /// </summary>
        public static int GetCurLevel(E_UpgradeCategory category)
        {
            var level = UserData.Upgrade.GetLevel(category);
            LogUtil.Log("Tobi_LogArlen Level : " + level + " " + category);
            return level;
        }

        /// <summary>
        /// Runs in order: max-level check, cost lookup, gold check, spend, level up, attack-upgrade
        /// logging, power update, save. The cost is read before LevelUp, so the player pays the
        /// price for the current level. MaxLv comes from the offense table for every category,
        /// matching SetLevel's clamp.
        /// </summary>
        public static bool TryUpgradeStat(E_UpgradeCategory category, bool showErrorToastPopup = false)
        {
            if (Upgrade.GetLevel(category) >= Upgrade_OffenseTable.Instance.MaxLv)
            {
                return false;
            }
            //데이터 // 골드
            var upgradeData = GetUpgradeCost(category);
            var isGoldEnough = CheckGoldEnough(upgradeData);
            if (isGoldEnough == false)
            {
                LogUtil.LogProtocol("골드 부족");
                if (showErrorToastPopup == true) { Define.ShowToastPopup("ErrorMsg_GoldNotEnough".Locale()); }
                return false;
            }
            // UseGold checks again and writes the Currency file itself. The Upgrade file is
            // written only at the end of this method.
            if (UseGold(upgradeData) == false)
            {
                LogUtil.LogError("골드 처리 오류");
                return false;
            }

            int level = Upgrade.LevelUp(category);

            if (category == E_UpgradeCategory.Offense_Damage)
            {
                Store_ChangeLog.GetSingleton().LogUpgradeData(E_Store_ChangeType.Attack, new BigInteger(level));
            }
            UpdateTotalPower();

            Save(E_UserDataType.Upgrade);
            return true;
        }

        /// <summary>
        /// Looks up BigIntTable by the category's current level as a string, so every category
        /// shares one cost curve; level 7 reads key "7". A missing row returns 0.
        /// </summary>
        public static BigInteger GetUpgradeCost(E_UpgradeCategory category)
        {
            var track = UserData.Upgrade.GetLevel(category);
            if (BigIntTable.Instance.TryGetValue(track.ToString(), out var bigIntTable) == false)
            {
                return 0;
            }

            return bigIntTable.Value;
        }

        /// <summary>
        /// Rolls once from the default table for this item type. The result has the form id*count;
        /// it is split on '*' and count cards of id are granted, and the raw string is returned. A
        /// missing table row shows an error toast and returns null. The win toast is shown before
        /// the cards are added. Item types other than Summon and Weapon are logged but grant
        /// nothing.
        /// </summary>
        public static string Gacha(E_ItemType itemType)
        {
            var key = GachaDataTable.GetKey(itemType, E_GachaType.Default);
            var gachaData = GachaDataTable.Instance.GetData(key);

            if (gachaData == null)
            {
                LogUtil.LogError("확률 데이터를 찾을 수 없음 " + key);
                Define.ShowToastPopup("ErrMsg_DataError");
                return null;
            }

            string addItemId = gachaData.Gacha();
            string[] split = addItemId.Split('*');

            Define.ShowToastPopup("Item_Gacha_Win".Locale());

            switch (itemType)
            {
                case E_ItemType.Summon:
                    AddSummonCard(split[0], int.Parse(split[1]));
                    break;
                case E_ItemType.Weapon:
                    AddWeaponCard(split[0], int.Parse(split[1]));
                    break;
            }

            Store_ChangeLog.GetSingleton().LogGachaData(itemType);
            return addItemId;
        }

        /// <summary>
        /// Repeats the single roll times times: each roll is logged, its cards are granted, and the
        /// raw string is collected in roll order. A times of zero or less returns an empty list.
        /// Each grant already saves its own category, and a final Weapon save runs whatever the
        /// item type. Unlike Gacha, no toast is shown.
        /// </summary>
        public static List<string> ManyGacha_Summon(E_ItemType itemType, int times)
        {
            var key = GachaDataTable.GetKey(itemType, E_GachaType.Default);
            var gachaData = GachaDataTable.Instance.GetData(key);
            List<string> gachaResultList = new List<string>();

            if (gachaData == null)
            {
                LogUtil.LogError("확률 데이터를 찾을 수 없음 " + key);
                Define.ShowToastPopup("ErrMsg_DataError");
                return gachaResultList;
            }

            for (int i = 0; i < times; i++)
            {
                string addItemId = gachaData.Gacha();
                string[] split = addItemId.Split('*');

                Store_ChangeLog.GetSingleton().LogGachaData(itemType);
                int count = int.Parse(split[1]);

                switch (itemType)
                {
                    case E_ItemType.Summon:
                        AddSummonCard(split[0], count);
                        break;
                    case E_ItemType.Weapon:
                        AddWeaponCard(split[0], count);
                        break;
                }

                gachaResultList.Add(addItemId);
            }

            Save(E_UserDataType.Weapon);
            return gachaResultList;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes to it go straight into the saved Summon
        /// data.
        /// </summary>
        public static List<SummonOwnInfo> GetAllSummonOwnInfo()
        {
            return UserData.Summon.OwnList;
        }

        /// <summary>
        /// Linear search by id. It returns null both when the list is missing and when the id is
        /// not owned, logging an error in either case, so probing for a new id, as AddSummonCard
        /// does, also logs an error.
        /// </summary>
        public static SummonOwnInfo GetSummonOwnInfo(string id)
        {
            var ownList = UserData.Summon.OwnList;
            if (ownList == null)
            {
                LogUtil.LogError("UserData.Summon OwnList is null");
                return null;
            }

            var summonInfo = ownList.Find(x => x.Id == id);
            if (summonInfo == null)
            {
                LogUtil.LogError("summonInfo is null");
                return null;
            }

            return summonInfo;
        }

        /// <summary>
        /// A new id gets an entry at level 1 holding count cards; an owned id has count added to
        /// Count. The new entry is fetched again after Add, so the returned Count is read from the
        /// stored object. count is not validated, so a negative value lowers the stack.
        /// </summary>
        public static int AddSummonCard(string id, int count = 1)
        {
            LogUtil.Log($"AddSummonCard {id} {count}");
            var ownList = UserData.Summon.OwnList;
            var summonInfo = GetSummonOwnInfo(id);

            if (summonInfo == null)
            {
                ownList.Add(new SummonOwnInfo { Id = id, Level = 1, Count = count });
                summonInfo = GetSummonOwnInfo(id);
            }
            else
            {
                summonInfo.Count += count;
            }

            Save(E_UserDataType.Summon);
            return summonInfo.Count;
        }

        /// <summary>
        /// True only when the id is owned with at least one card. ownInfo is still filled in when
        /// the count is zero.
        /// </summary>
        public static bool CheckSummonCardExists(string id, out SummonOwnInfo ownInfo)
        {
            ownInfo = GetSummonOwnInfo(id);

            if (ownInfo == null)
            {
                return false;
            }

            return ownInfo.Count > 0;
        }

        /// <summary>
        /// An id that is not owned returns false with no toast. A short count shows the localized
        /// message with each '%' replaced by the required amount.
        /// </summary>
        public static bool CheckSummonCardEnough(string id, int amount, bool isErrPopup = false)
        {

            if (CheckSummonCardExists(id, out var summonOwnInfo) == false)
            {
                return false;
            }
            if (summonOwnInfo.Count < amount)
            {
                if (isErrPopup == true)
                {
                    string message = "ErrorMsg_NeedMoreSummonCard".Locale();
                    message = message.Replace("%", amount.ToString());
                    Define.ShowToastPopup(message);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks, looks the entry up again, subtracts and saves Summon. Nothing changes when the
        /// check fails.
        /// </summary>
        public static bool UseSummonCard(string id, int amount, bool isErrPopup = false)
        {
            bool enough = CheckSummonCardEnough(id, amount, isErrPopup);

            if (enough == false)
            {
                return false;
            }

            var summonOwnInfo = GetSummonOwnInfo(id);
            summonOwnInfo.Count -= amount;

            Save(E_UserDataType.Summon);

            return true;
        }

        /// <summary>
        /// The price is LevelupPrice on the row for Level + 1. With no such row, for example past
        /// the table's last level, it returns 0, which callers read as unable to level. The id must
        /// be owned, otherwise summonInfo is null and reading Level throws.
        /// </summary>
        public static int GetSummonNextLevelUpRequireAmount(string id)
        {
            var summonInfo = GetSummonOwnInfo(id);
            var key = SummonLevelTable.ToKey(id, summonInfo.Level + 1);
            var nextLevelData = SummonLevelTable.Instance.GetData(key);

            if (nextLevelData == null)
            {
                return 0;
            }

            return nextLevelData.LevelupPrice;
        }

        /// <summary>
        /// Returns at the first owned summon that can level up, and false for an empty list.
        /// </summary>
        public static bool CheckSummonLevelUpAble_AnyOne()
        {
            var ownList = UserData.Summon.OwnList;

            foreach (var ownInfo in ownList)
            {
                if (CheckSummonLevelUpAble(ownInfo.Id) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A price of 0 means there is no next-level row, so both max level and missing data read
        /// as not able to level.
        /// </summary>
        public static bool CheckSummonLevelUpAble(string id)
        {
            int amount = GetSummonNextLevelUpRequireAmount(id);
            if (amount == 0)
            {
                return false;
            }

            return CheckSummonCardEnough(id, amount, false);
        }

        /// <summary>
        /// Tries each owned summon once, so a summon gains at most one level per call even if it
        /// has cards for more. The result maps id to new level. Iterating the live list works
        /// because LevelUpSummon changes counts and levels but never adds or removes entries.
        /// </summary>
        public static Dictionary<string, int> LevelUpAllAvailableSummon()
        {
            var summonInfoList = GetAllSummonOwnInfo();
            var result = new Dictionary<string, int>();
            foreach (var summonInfo in summonInfoList)
            {
                if (LevelUpSummon(summonInfo.Id))
                {
                    result.Add(summonInfo.Id, UserData.Summon.OwnList.Find(x => x.Id == summonInfo.Id).Level);
                }
            }

            return result;
        }

        /// <summary>
        /// A price of 0 returns false silently. Otherwise cards are spent through UseSummonCard,
        /// which saves, then Level rises by one, power is published, and Summon is saved again.
        /// </summary>
        public static bool LevelUpSummon(string id, bool isErrPopup = false)
        {
            var summonInfo = GetSummonOwnInfo(id);

            if (summonInfo == null)
            {
                string message = "ErrorMsg_AlreadyMaxLevel".Locale();
                Define.ShowToastPopup(message);
                return false;
            }

            int amount = GetSummonNextLevelUpRequireAmount(id);
            if (amount == 0)
            {
                return false;
            }

            bool enough = CheckSummonCardEnough(id, amount);
            if (enough == false)
            {
                if (isErrPopup == true)
                {
                    string message = "ErrorMsg_NeedMoreSummonCard".Locale();
                    Define.ShowToastPopup(message);
                }
                return false;
            }

            UseSummonCard(id, amount, false);

            summonInfo.Level++;
            UpdateTotalPower();

            Save(E_UserDataType.Summon);

            return true;
        }
        /// <summary>
        /// Returns owned entries whose id appears in any slot, in OwnList order rather than slot
        /// order. Entries with an empty id are skipped, because "" would match the empty slots.
        /// </summary>
        public static List<SummonOwnInfo> GetSummonEquipList()
        {
            return UserData.Summon.OwnList.FindAll((x) =>
            {
                if (string.IsNullOrEmpty(x.Id))
                {
                    return false;
                }

                return Summon.EquipList.Contains(x.Id);
            });
        }

        /// <summary>
        /// Returns the first slot whose equipped summon has the wanted attack type: not Close when
        /// isRange is true, not Ranged when it is false. Slots that are empty or have no table data
        /// are skipped. summonId is looked up only once a slot with data is reached; if it is
        /// missing, the method warns and returns -1. Returns -1 when no slot qualifies.
        /// </summary>
        public static int GetEquippedSummonIndex_WithRangeCondition(string summonId, bool isRange)
        {
            var table = SummonInfoTable.Instance;

            for (int i = 0; i < UserData.Summon.EquipList.Count; i++)
            {
                string equippedId = UserData.Summon.EquipList[i];
                var equippedSummonData = table.GetData(equippedId);
                if (equippedSummonData == null)
                {
                    continue;
                }

                var summonData = table.GetData(summonId);
                if (summonData == null)
                {
                    LogUtil.LogWarn("is there " + summonId + " in SummonInfoTable?");
                    return -1;
                }

                if (isRange == true && equippedSummonData.AttackType == E_AttackType.Close)
                {
                    continue;
                }
                else if (isRange == false && equippedSummonData.AttackType == E_AttackType.Ranged)
                {
                    continue;
                }
                return i;
            }

            return -1;
        }
        /// <summary>
        /// Overwrites the slot without checking ownership or whether the id already sits in another
        /// slot. index must be within EquipList.
        /// </summary>
        public static void EquipSummonAt(int index, string summonId)
        {
            Summon.EquipList[index] = summonId;

            Save(E_UserDataType.Summon);
            UpdateTotalPower();
        }
        /// <summary>
        /// Clears the first slot holding the id to "" so the number and positions of slots are
        /// kept. An id that is not equipped does nothing.
        /// </summary>
        public static void UnEquipSummon(string summonId)
        {
            var equipList = UserData.Summon.EquipList;
            int idx = equipList.FindIndex(x => x == summonId);
            if (idx == -1)
            {
                return;
            }

            equipList[idx] = "";

            UpdateTotalPower();
            Save(E_UserDataType.Summon);
        }

        /// <summary>
        /// True if any slot holds exactly this id.
        /// </summary>
        public static bool CheckSummonEquipped(string summonId)
        {
            int index = Summon.EquipList.IndexOf(summonId);

            return (index != -1);
        }
        /// <summary>
        /// Returns the live list, not a copy, so changes to it go straight into the saved Weapon
        /// data.
        /// </summary>
        public static List<WeaponOwnInfo> GetAllWeaponOwnInfo()
        {
            return UserData.Weapon.OwnList;
        }

        /// <summary>
        /// Same lookup as GetSummonOwnInfo: null for a missing list or an unowned id, with an error
        /// logged either way.
        /// </summary>
        public static WeaponOwnInfo GetWeaponOwnInfo(string id)
        {
            var ownList = UserData.Weapon.OwnList;
            if (ownList == null)
            {
                LogUtil.LogError("UserData.Weapon OwnList is null");
                return null;
            }

            var weaponInfo = ownList.Find(x => x.Id == id);
            if (weaponInfo == null)
            {
                LogUtil.LogError("WeaponInfo is null");
                return null;
            }

            return weaponInfo;
        }
        /// <summary>
        /// A new id starts at level 1 with count cards; otherwise count is added. It saves Weapon
        /// and returns the stored Count.
        /// </summary>
        public static int AddWeaponCard(string id, int count = 1)
        {
            LogUtil.Log($"AddWeaponCard {id} {count}");
            var ownList = UserData.Weapon.OwnList;
            var weaponInfo = GetWeaponOwnInfo(id);

            if (weaponInfo == null)
            {
                ownList.Add(new WeaponOwnInfo { Id = id, Level = 1, Count = count });
                weaponInfo = GetWeaponOwnInfo(id);
            }
            else
            {
                weaponInfo.Count += count;
            }

            Save(E_UserDataType.Weapon);
            return weaponInfo.Count;
        }

        /// <summary>
        /// True only for an owned weapon with at least one card. ownInfo is filled in even at zero.
        /// </summary>
        public static bool CheckWeaponCardExists(string id, out WeaponOwnInfo ownInfo)
        {
            ownInfo = GetWeaponOwnInfo(id);

            if (ownInfo == null)
            {
                return false;
            }

            return ownInfo.Count > 0;
        }

        /// <summary>
        /// Not owned returns false with no toast. A short count can show the message with '%'
        /// replaced by the required amount.
        /// </summary>
        public static bool CheckWeaponCardEnough(string id, int amount, bool isErrPopup = false)
        {

            if (CheckWeaponCardExists(id, out var weaponOwnInfo) == false)
            {
                return false;
            }
            if (weaponOwnInfo.Count < amount)
            {
                if (isErrPopup == true)
                {
                    string message = "ErrorMsg_NeedMoreWeaponCard".Locale();
                    message = message.Replace("%", amount.ToString());
                    Define.ShowToastPopup(message);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks, subtracts from the re-fetched entry, and saves Weapon.
        /// </summary>
        public static bool UseWeaponCard(string id, int amount, bool isErrPopup = false)
        {
            bool enough = CheckWeaponCardEnough(id, amount, isErrPopup);

            if (enough == false)
            {
                return false;
            }

            var weaponOwnInfo = GetWeaponOwnInfo(id);
            weaponOwnInfo.Count -= amount;

            Save(E_UserDataType.Weapon);

            return true;
        }

        /// <summary>
        /// LevelupPrice of the row for Level + 1, or 0 when there is none. The id must be owned, or
        /// reading Level throws.
        /// </summary>
        public static int GetWeaponNextLevelUpRequireAmount(string id)
        {
            var weaponInfo = GetWeaponOwnInfo(id);
            var key = WeaponLevelTable.ToKey(id, weaponInfo.Level + 1);
            var nextLevelData = WeaponLevelTable.Instance.GetData(key);

            if (nextLevelData == null)
            {
                return 0;
            }

            return nextLevelData.LevelupPrice;
        }

        /// <summary>
        /// Returns at the first owned weapon that can level up, and false for an empty list.
        /// </summary>
        public static bool CheckWeaponLevelUpAble_AnyOne()
        {
            var ownList = UserData.Weapon.OwnList;

            foreach (var ownInfo in ownList)
            {
                if (CheckWeaponLevelUpAble(ownInfo.Id) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A price of 0, meaning no next-level row, reads as not able to level.
        /// </summary>
        public static bool CheckWeaponLevelUpAble(string id)
        {
            int amount = GetWeaponNextLevelUpRequireAmount(id);
            if (amount == 0)
            {
                return false;
            }

            return CheckWeaponCardEnough(id, amount, false);
        }

        /// <summary>
        /// One attempt per weapon, so a weapon gains at most one level per call. After the loop,
        /// power is published and Weapon is saved once more.
        /// </summary>
        public static Dictionary<string, int> LevelUpAllAvailableWeapon()
        {
            var weaponInfoList = GetAllWeaponOwnInfo();
            var result = new Dictionary<string, int>();
            foreach (var weaponInfo in weaponInfoList)
            {
                if (LevelUpWeapon(weaponInfo.Id))
                {
                    result.Add(weaponInfo.Id, UserData.Weapon.OwnList.Find(x => x.Id == weaponInfo.Id).Level);
                }
            }

            UpdateTotalPower();
            Save(E_UserDataType.Weapon);
            return result;
        }

        /// <summary>
        /// The price for Level + 1 is spent first. At WEAPON_MAX_LEVEL the entry is passed to
        /// OverWeaponMaxLevel instead of Level being raised; below it, Level rises by one. Power is
        /// not published here, but LevelUpAllAvailableWeapon publishes it after its loop.
        /// </summary>
        public static bool LevelUpWeapon(string id, bool isErrPopup = false)
        {
            var weaponInfo = GetWeaponOwnInfo(id);

            if (weaponInfo == null)
            {
                string message = "ErrorMsg_AlreadyMaxLevel".Locale();
                Define.ShowToastPopup(message);
                return false;
            }

            int amount = GetWeaponNextLevelUpRequireAmount(id);

            bool enough = CheckWeaponCardEnough(id, amount);
            if (enough == false)
            {
                if (isErrPopup == true)
                {
                    string message = "ErrorMsg_NeedMoreWeaponCard".Locale();
                    Define.ShowToastPopup(message);
                }
                return false;
            }

            UseWeaponCard(id, amount, false);

            if (weaponInfo.Level == Consts.WEAPON_MAX_LEVEL)
            {
                OverWeaponMaxLevel(weaponInfo);
            }
            else
            {
                weaponInfo.Level++;
            }

            Save(E_UserDataType.Weapon);

            return true;
        }

        /// <summary>
        /// Owned weapons whose id is in any slot, in OwnList order rather than slot order.
        /// </summary>
        public static List<WeaponOwnInfo> GetWeaponEquipList()
        {
            return UserData.Weapon.OwnList.FindAll((x) =>
            {
                return Weapon.EquipList.Contains(x.Id);
            });
        }

        /// <summary>
        /// Putting the same id back into its own slot returns early, skipping the save and the
        /// power update. Otherwise the slot is overwritten with no ownership or duplicate check.
        /// </summary>
        public static void EquipWeaponAt(int index, string weaponId)
        {
            string prevEquipId = Weapon.EquipList[index];

            if (weaponId == prevEquipId)
            {
                return;
            }

            Weapon.EquipList[index] = weaponId;

            Save(E_UserDataType.Weapon);
            UpdateTotalPower();
        }

        /// <summary>
        /// Counts slots that are not null or empty; { "a", "", "b" } gives 2.
        /// </summary>
        public static int GetEquippedWeaponCount()
        {
            var equippedList = Weapon.EquipList;
            int resultCount = 0;
            for (int i = 0; i < equippedList.Count; i++)
            {
                string weaponId = equippedList[i];
                if (string.IsNullOrEmpty(weaponId))
                {
                    continue;
                }

                resultCount++;
            }

            return resultCount;
        }
        /// <summary>
        /// Clears the first matching slot to "", keeping slot positions. An id that is not equipped
        /// only logs a warning.
        /// </summary>
        public static void UnEquipWeapon(string weaponId)
        {
            var equipList = UserData.Weapon.EquipList;
            int idx = equipList.FindIndex(x => x == weaponId);
            if (idx == -1)
            {
                LogUtil.LogWarn("무기 해제 할 수 없습니다. " + weaponId);
                return;
            }

            equipList[idx] = "";

            UpdateTotalPower();
            Save(E_UserDataType.Weapon);
        }

        /// <summary>
        /// True if any slot holds the id. Both the id and the found index are logged on each call.
        /// </summary>
        public static bool CheckWeaponEquipped(string weaponId)
        {
            int index = Weapon.EquipList.IndexOf(weaponId);
            LogUtil.Log("무기 아이디 " + weaponId);
            LogUtil.Log("결과" + index);
            return (index != -1);
        }
        #region Save/Load
        /// <summary>
        /// Defaults for a category with no saved text. Currency starts at level 1 and Battle is a
        /// fresh object on stage 1. Upgrade gets one zero level per category. Two starting weapons
        /// are owned at level 1 with zero cards and fill the first two of three slots. Summon gets
        /// an empty collection with three empty slots. Option has no case and keeps its current
        /// object.
        /// </summary>
        private static void CreateNewSaveData(E_UserDataType dataType)
        {
            switch (dataType)
            {
                case E_UserDataType.Currency:
                    _currency = new UserData_Currency { Level = 1 };
                    break;
                case E_UserDataType.Battle:
                    _battle = new UserData_Battle();
                    break;
                case E_UserDataType.Upgrade:
                    Upgrade.StatLevels = new List<int>(new int[Enum.GetValues(typeof(E_UpgradeCategory)).Length]);
                    break;
                case E_UserDataType.Weapon:
                    Weapon.OwnList = new List<WeaponOwnInfo> { new WeaponOwnInfo { Id = WeaponInfo.W_N_RV, Level = 1 }, new WeaponOwnInfo { Id = WeaponInfo.W_N_SG, Level = 1 } };
                    Weapon.EquipList = new List<string> { WeaponInfo.W_N_RV, WeaponInfo.W_N_SG, "" };
                    break;
                case E_UserDataType.Summon:
                    Summon.OwnList = new List<SummonOwnInfo>();
                    Summon.EquipList = new List<string> { "", "", "" };
                    break;
            }
        }

        /// <summary>
        /// Writes five categories one after another. Option is not included and is written only by
        /// a direct Save(Option).
        /// </summary>
        public static void SaveAll()
        {
            Save(E_UserDataType.Currency);
            Save(E_UserDataType.Battle);
            Save(E_UserDataType.Upgrade);
            Save(E_UserDataType.Weapon);
            Save(E_UserDataType.Summon);
        }

        /// <summary>
        /// Newtonsoft writes the public members of the whole category object, including get-only
        /// ones such as Exp and IsBossStage, and the text goes to FileSaveUtil under prefix plus
        /// category name. ApplyGm runs after every save, so each Add/Use call triggers it too.
        /// </summary>
        public static void Save(E_UserDataType dataType)
        {
            var fullName = FILE_NAME_PREFIX + dataType.ToString();

            string jsonStr = "";
            switch (dataType)
            {
                case E_UserDataType.Currency:
                    jsonStr = JsonConvert.SerializeObject(_currency);
                    break;
                case E_UserDataType.Battle:
                    jsonStr = JsonConvert.SerializeObject(_battle);
                    break;
                case E_UserDataType.Upgrade:
                    jsonStr = JsonConvert.SerializeObject(_upgrade);
                    break;
                case E_UserDataType.Weapon:
                    jsonStr = JsonConvert.SerializeObject(_weapon);
                    break;
                case E_UserDataType.Summon:
                    jsonStr = JsonConvert.SerializeObject(_summon);
                    break;
                case E_UserDataType.Option:
                    jsonStr = JsonConvert.SerializeObject(_option);
                    break;
            }

            LogUtil.Log("jsonStr" + jsonStr);
            FileSaveUtil.Save(fullName, jsonStr);
            ApplyGm();
        }

        /// <summary>
        /// Loads five categories, then pads the weapon slots to three. Each added slot starts empty
        /// and is filled with the owned weapon at the same OwnList index if that weapon is not
        /// already equipped. EquipWeaponAt then saves and publishes power. Slots ["a"] with owned
        /// [a, b, c] become ["a", "b", "c"].
        /// </summary>
        private static void LoadAll()
        {
            Load(E_UserDataType.Currency);
            Load(E_UserDataType.Battle);
            Load(E_UserDataType.Upgrade);
            Load(E_UserDataType.Weapon);
            Load(E_UserDataType.Summon);

            if (Weapon.EquipList.Count < 3)
            {
                var ownList = GetAllWeaponOwnInfo();
                for (int i = Weapon.EquipList.Count; i < 3; i++)
                {
                    Weapon.EquipList.Add("");
                    if (i < ownList.Count && CheckWeaponEquipped(ownList[i].Id) == false)
                    {
                        EquipWeaponAt(i, ownList[i].Id);
                    }
                }
            }
        }

        /// <summary>
        /// Empty or missing text builds defaults and returns before verification. Currency and
        /// Battle replace the static objects, while Upgrade, Weapon and Summon copy the
        /// deserialized lists into the existing objects. JSON that omits a list leaves that list
        /// null after the copy.
        /// </summary>
        private static void Load(E_UserDataType dataType)
        {
            var fileName = FILE_NAME_PREFIX + dataType.ToString();
            var jsonStr = FileSaveUtil.Load(fileName);

            if (string.IsNullOrEmpty(jsonStr) == true)
            {
                CreateNewSaveData(dataType);
                return;
            }

            LogUtil.Log("Load Json" + jsonStr);

            switch (dataType)
            {
                case E_UserDataType.Currency:
                    UserData.UserData_Currency currency = JsonConvert.DeserializeObject<UserData.UserData_Currency>(jsonStr);

                    _currency = currency;
                    break;
                case E_UserDataType.Battle:
                    LogUtil.Log("jsonStr : " + jsonStr);
                    UserData.UserData_Battle battle = JsonConvert.DeserializeObject<UserData.UserData_Battle>(jsonStr);
                    _battle = battle;
                    break;
                case E_UserDataType.Upgrade:
                    UserData.UserData_Upgrade upgrade = JsonConvert.DeserializeObject<UserData.UserData_Upgrade>(jsonStr);

                    UserData.Upgrade.StatLevels = upgrade.StatLevels;
                    break;
                case E_UserDataType.Weapon:
                    UserData.UserData_Weapon weapon = JsonConvert.DeserializeObject<UserData.UserData_Weapon>(jsonStr);

                    UserData.Weapon.EquipList = weapon.EquipList;
                    UserData.Weapon.OwnList = weapon.OwnList;
                    break;
                case E_UserDataType.Summon:
                    UserData.UserData_Summon summon = JsonConvert.DeserializeObject<UserData.UserData_Summon>(jsonStr);

                    UserData.Summon.EquipList = summon.EquipList;
                    UserData.Summon.OwnList = summon.OwnList;
                    break;
            }

            VerifySavedData();
        }

        /// <summary>
        /// Runs Gap_Currency's check once for each category that had saved text, so LoadAll can run
        /// it up to five times.
        /// </summary>
        private static void VerifySavedData()
        {
            Gap_Currency.Instance.VerifyAndFix();
        }
        #endregion
    }
}
