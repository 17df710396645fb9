/*
 * Static access point for game data: most lookups pass straight to DataBase by id or stage number,
 * while huddle stages and the exp and card curves come from a Config asset that Init loads into a
 * shared static field. Enemy stats for a stage start from the StageInfo strings, are multiplied by
 * 1.01 once per stage, and take a remote boss multiplier on boss stages. The level and exp methods
 * all repeat one loop that subtracts SamplePowGraph's per-level requirement from accumulated exp,
 * so they agree on the curve. The gacha methods draw a rarity from weighted GachaRateInfo rows,
 * may raise it through a charm, and then pick summons or weapons at random until one has that
 * rarity.
 */
using System;
using Lanlezo.Statics;
using UnityEngine;
using System.Numerics;
using System.Globalization;

namespace ValdaRix.Common
{
    public partial class LocalDataManager
    {
        /// <summary>
        /// Stays null until Init runs; the huddle lookups and SamplePowGraph, and through it all
        /// level, exp and card-amount math, read it through SO_Config, so Init must be called
        /// first.
        /// </summary>
        private static SO_ConfigData _so_Config;

        public static SO_ConfigData SO_Config
        {
            get
            {
                return _so_Config;
            }
        }

        public static void Init()
        {
            // Resources.Load returns null when no SO_ConfigData asset named Config sits under a
            // Resources folder, which leaves every config-based method without data.
            _so_Config = Resources.Load<SO_ConfigData>("Config");
        }

        public static bool IsBossStage(int stage)
        {
            Lanlezo.Statics.StageInfo stageInfo = GetStageInfo(stage);
            // The test uses the Stage field of the looked-up StageInfo, not the stage argument
            // itself, and marks a boss stage whenever that value is a multiple of
            // Define.BOSSSTAGE_EVERY_CNT.
            return stageInfo.Stage % Define.BOSSSTAGE_EVERY_CNT == 0;
        }

        public static int GetStageHuddle(int stage)
        {
            // Returns the Stage of whichever huddle entry NamedArrayBase.GetNextInfo picks for
            // this stage; this method adds no logic of its own.
            return GetNextHuddleStageInfo(stage).Stage;
        }

        public static Locale GetLocaleText(string key)
        {
            return DataBase.Get<Locale>(key);
        }

        /// <summary>
        /// The property calls DataBase.GetValues on every read rather than holding an array of its
        /// own.
        /// </summary>
        public static UnitInfo[] UnitInfoList
        {
            get
            {
                return DataBase.GetValues<UnitInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static UnitInfo GetUnitInfo(string id)
        {
            return DataBase.Get<UnitInfo>(id);
        }

        public static UnitInfo GetBossUnitInfo(int stageNum)
        {
            // stageNum is not used, so every stage gets the same boss unit id.
            return GetUnitInfo("unit_drone_big");
        }

        public static SummonInfo[] SummonInfoList
        {
            get
            {
                return DataBase.GetValues<SummonInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static SummonInfo GetSummonInfo(string id)
        {
            return DataBase.Get<SummonInfo>(id);
        }

        public static BulletInfo[] BulletInfoList
        {
            get
            {
                return DataBase.GetValues<BulletInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static BulletInfo GetBulletInfo(string id)
        {
            return DataBase.Get<BulletInfo>(id);
        }

        public static EffectInfo[] EffectInfoList
        {
            get
            {
                return DataBase.GetValues<EffectInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static EffectInfo GetEffectInfo(string id)
        {
            return DataBase.Get<EffectInfo>(id);
        }

        public static WeaponInfo[] WeaponInfoList
        {
            get
            {
                return DataBase.GetValues<WeaponInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static WeaponInfo GetWeaponInfo(string id)
        {
            return DataBase.Get<WeaponInfo>(id);
        }

        public static SkillInfo[] SkillInfoList
        {
            get
            {
                return DataBase.GetValues<SkillInfo>(DataBase.TYPE_BY.ID);
            }
        }

        public static SkillInfo GetSkillInfo(string id)
        {
            return DataBase.Get<SkillInfo>(id);
        }
        
        /// <summary>
        /// StageInfo is keyed by the stage number itself, unlike the other tables here, which are
        /// keyed by string id.
        /// </summary>
        public static StageInfo GetStageInfo(int stage){

            return DataBase.Get<StageInfo>(stage);
        }

        public static StageInfo[] GetAllStageInfo()
        {
            return DataBase.GetValues<StageInfo>(DataBase.TYPE_BY.ID);
        }

        public static ValdaRix.Battle.UnitStat GetEnemyStatOfStage(int stageNum)
        {
            StageInfo stageInfo = GetStageInfo(stageNum);

            ValdaRix.Battle.UnitStat enemyStat = new ValdaRix.Battle.UnitStat();

            // InvariantCulture makes the decimal point parse the same way on every device locale,
            // so a value like "1.5" is not misread where the locale uses a comma.
            enemyStat.HpMax = float.Parse(stageInfo.EnemyHp, CultureInfo.InvariantCulture);
            enemyStat.Attack = float.Parse(stageInfo.EnemyAtk, CultureInfo.InvariantCulture);

            // 스테이지가 진행될수록 commonRate 만큼 곱해서 높아짐
            float commonRate = 1.01f;

            // Multiplying once per stage compounds to 1.01^stageNum, a factor of about 1.0201 at
            // stage 2 and about 2.70 at stage 100; stage 0 leaves the parsed stats unchanged.
            for (int i = 0; i < stageNum; i++)
            {
                enemyStat *= commonRate;
            }

            // The boss multiplier from RemoteConfig comes after the compounding, so it scales
            // stats that have already grown with the stage.
            if (IsBossStage(stageNum))
            {
                enemyStat *= RemoteConfig.GetFloat(RemoteConfig.Stage_BossHPMultiplyThenNormalEnemy);
            }

            return enemyStat;
        }

        public static StageHuddleInfo GetNextHuddleStageInfo(int curStage)
        {
            
            StageHuddleInfo[] stageHuddleNamedArr = SO_Config.stageHuddleNamedArray.list;
            // Which entry counts as next is decided by NamedArrayBase.GetNextInfo; this method
            // only supplies the configured array.
            return NamedArrayBase<StageHuddleInfo>.GetNextInfo(stageHuddleNamedArr, curStage);
        }

        // 15층 : 에디터에서 설정
        public static StageHuddleInfo GetLastHuddleStageInfo()
        {
            
            StageHuddleInfo[] stageHuddleNamedArr = SO_Config.stageHuddleNamedArray.list;
            // The result is whatever sits in the last array slot, so the order set in the config
            // decides it; an empty array throws IndexOutOfRangeException.
            return stageHuddleNamedArr[stageHuddleNamedArr.Length - 1];
        }

        public static BigInteger GetNextLevelUpRequireExp_Player(int curLevel)
        {
            // The requirement at level L is the amount the level loops below subtract to move from
            // L to L + 1.
            return SamplePowGraph("Player_BeforeLevelUpRequireExp", curLevel);
        }

        public static int GetCurrentLevelByAccExp(int beforeLevel, BigInteger curExp_Acc)
        {
            int

            tmp_resultLevel = beforeLevel;

            BigInteger

            tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel),
            tmp_curLevelAdjusted_Exp = curExp_Acc;

            // Walks forward one level at a time while enough exp remains. For example, with
            // requirements of 100 at level 1 and 150 at level 2, 260 accumulated exp from level 1
            // goes 260 → 160 (level 2) → 10 (level 3), then stops if level 3 needs more than 10.
            while (tmp_curLevelAdjusted_Exp >= tmp_expToNextLevel)
            {
                tmp_curLevelAdjusted_Exp = tmp_curLevelAdjusted_Exp - tmp_expToNextLevel;

                tmp_resultLevel++;
                tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel);
            }
            
            return tmp_resultLevel;
        }

        public static BigInteger GetCurExpByAccExp(int beforeLevel, BigInteger curExp_Acc)
        {
            BigInteger

            tmp_resultExp = 0,
            tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(beforeLevel);

            // Exp 을 updateLevel 만큼 뺀 exp 를 비교 => 거기서 적용될 레벨을 찾아냄
            // 시작 래벨 부터 계산 Exp 를 업데이트 함
            // 즉 Exp - ExpToNextLevel - ExpToNextLevel .. 해서 나오는 최종 levl 을 찾,ㅏ냄

            if (curExp_Acc < tmp_expToNextLevel)
            {
                // Below the first requirement no level is gained, so the accumulated value is
                // already the exp within the current level, the same value the loop would leave.
                tmp_resultExp = curExp_Acc;
            }
            else
            {
                // Only the leftover exp is used here; the computed level is discarded.
                GetCurrentLevelAndExpByAccExp(beforeLevel, curExp_Acc, out int tmp_resultLevel, out BigInteger tmp_remainPlayerExp);
                tmp_resultExp = tmp_remainPlayerExp;
            }

            return tmp_resultExp;
        }

        public static void GetCurrentLevelAndExpByAccExp(int beforeLevel, BigInteger curExp_Acc, 
            out int curLevel, out BigInteger curExp)
        {
            int

            tmp_resultLevel = beforeLevel;

            BigInteger

            tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel),
            tmp_curLevelAdjusted_Exp = curExp_Acc;

            while (tmp_curLevelAdjusted_Exp >= tmp_expToNextLevel)
            {
                tmp_curLevelAdjusted_Exp = tmp_curLevelAdjusted_Exp - tmp_expToNextLevel;

                tmp_resultLevel++;
                tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel);
            }
            
            // One pass of the loop yields the level GetCurrentLevelByAccExp would return and the
            // remainder GetCurExpByAccExp would return.
            curLevel = tmp_resultLevel;
            curExp = tmp_curLevelAdjusted_Exp;
        }

        public static float GetExpRateByAccExp(int beforeLevel, BigInteger curExp_Acc)
        {
            int

            tmp_resultLevel = beforeLevel;
            
            BigInteger 
            
            tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel),
            tmp_curLevelAdjusted_Exp = curExp_Acc;

            while (tmp_curLevelAdjusted_Exp >= tmp_expToNextLevel)
            {
                tmp_curLevelAdjusted_Exp = tmp_curLevelAdjusted_Exp - tmp_expToNextLevel;
                
                tmp_resultLevel++;
                tmp_expToNextLevel = GetNextLevelUpRequireExp_Player(tmp_resultLevel);
            }

            float expRate = 0;

            // This equals the last tmp_expToNextLevel, the requirement of the level just reached,
            // which the loop left greater than the remainder.
            BigInteger requireExp = GetNextLevelUpRequireExp_Player(tmp_resultLevel);        
            
            // Both BigIntegers are converted to float before dividing, giving the filled fraction
            // of the current level. For example, a remainder of 10 against a requirement of 200
            // gives 0.05. With a positive requirement the result lies in [0, 1).
            expRate = (float)tmp_curLevelAdjusted_Exp / (float)requireExp;

            return expRate;
        }

        public static BigInteger GetLevelUpRequireExp_Acc_Player(int destLevel)
        {
            BigInteger

            tmp_curLevelFrom1_requireExp_acc = 0;
            
            // Sums the requirements for levels 1 through destLevel inclusive, which is the exp
            // needed to go from level 1 to destLevel + 1 on the same curve. For example, destLevel
            // 2 gives req(1) + req(2). A destLevel below 1 returns 0.
            for (int curLevel = 1; curLevel <= destLevel; curLevel++)
            {
                BigInteger tmp_loop_requireExp = GetNextLevelUpRequireExp_Player(curLevel);

                tmp_curLevelFrom1_requireExp_acc = tmp_curLevelFrom1_requireExp_acc + tmp_loop_requireExp;
            }

            return tmp_curLevelFrom1_requireExp_acc;
        }

        public static int GetNextLevelUpRequireCardAmount(int curLevel)
        {
            // The explicit BigInteger-to-int conversion throws OverflowException if the sampled
            // amount exceeds int range.
            return (int)SamplePowGraph("BeforeLevelUpRequireCardAmount", curLevel);
        }

        public static E_Rarity GetRandomRarity(GachaRateInfo[] gachaRateInfoList)
        {
            // 가챠 아이템의 희귀도 Rate 을 모두 더한다.
            float sum = 0f;
            for (int i = 0; i < gachaRateInfoList.Length; i++)
            {
                sum += gachaRateInfoList[i].rate;
            }

            // 0 ~ sum 범위내에서 Random 값을 나타냄 , sum 은 1000 이고, 
            // Rate 값들이 0.1 , 0.3 , 1.2 .. 이런식으로 소숫점 값이 들어갈 수 있기 때문에
            // Rate 값들에 1000 을 곱했을 때, 10, 30 , 120 .. 식으로 Int 캐스팅 했을 때, 어느 정도 보정이 됨
            int randomVal = UnityEngine.Random.Range(0, (int)(sum * 10));

            // 정답 Rarity 값을 담을 변수
            E_Rarity targetRarity = 0;

            // RN MS .. 의 Select 구문 과 비슷
            // 가챠 아이템 희귀도의 Rate 값을 돌면서 
            // randomVal 값에 빼기 swtich(randVal){ case 12 : String; case 23 : int;} 의 RNMS Select 구문가 비슷
            for (int i = 0; i < gachaRateInfoList.Length; i++)
            {
                // Each entry takes a slice of rate * 10, truncated to int. With rates 50, 30 and
                // 20, randomVal falls in 0..999 because Range's int max is exclusive; 600 goes →
                // 100 → -200, so the second entry wins. Because the test is <= 0, the first entry
                // covers 0..500, the second 501..800 and the last 801..999.
                randomVal -= (int)(gachaRateInfoList[i].rate * 10);

                if (randomVal <= 0)
                {
                    // Index is a string parsed as the enum's integer value; a non-numeric Index
                    // throws FormatException.
                    targetRarity = (E_Rarity)Int32.Parse(gachaRateInfoList[i].Index);
                    break;
                }
            }

            // If no entry drives randomVal to zero or below, as with an empty list, the default
            // (E_Rarity)0 is returned.
            return targetRarity;
        }
        
        public static float GetGachaRate(E_Rarity rarity)
        {
            float rareRate = 0;

            string tmpName = rarity.ToString();

            // Matching is on the enum member's name; any rarity whose name is not one of the five
            // listed keeps a rate of 0.
            switch (tmpName)
            {
                case "COMMON" :
                rareRate = 50f;
                break;
                case "RARE" :
                rareRate = 30f;
                break;
                case "EPIC" :
                rareRate = 10f;
                break;
                case "LEGEND" :
                rareRate = 3f;
                break;
                case "HERO" :
                rareRate = 1f;
                break;
            }

            return rareRate;
        }

        public static SummonInfo GetGachaResult_Summon()
        {
            // 1 ~ 5
            GachaRateInfo[] gachaRateData = DataBase.GetValues<GachaRateInfo>(DataBase.TYPE_BY.ID);
            E_Rarity randRare = LocalDataManager.GetRandomRarity(gachaRateData);

            int tmp_charm_rareIndex = UserData.GetActivatedCharmValueOfType(E_CharmType.RARE_UNIT_UP);
            // The charm raises the drawn rarity by one only when some summon actually has that
            // higher rarity.
            if(tmp_charm_rareIndex > 0 && Array.Exists(SummonInfoList, x => x.Rarity == (int)randRare + 1)){
                randRare+= 1;
            }
            
            SummonInfo info = null;
            int rare;

            // Random summons are drawn until one's Rarity equals randRare, so the result is
            // uniform among summons of that rarity. The loop can only finish if at least one
            // summon has it.
            do{
                
                info = SummonInfoList[UnityEngine.Random.Range(0 , SummonInfoList.Length)];
                rare = info.Rarity;
                
            }while((int)randRare != rare);

            return info;
        }

        public static WeaponInfo GetGachaResult_Weapon()
        {
            // 1 ~ 5
            WeaponInfo info = null;
            E_Rarity randRare;

            // Unlike the summon draw, rarity and weapon are both redrawn on every pass, and the
            // loop stops on the first pass where they agree. A rarity's final chance is therefore
            // its table rate times the number of weapons that carry it. A charm bump to a rarity
            // no weapon has just fails that pass.
            do{
                GachaRateInfo[] gachaRateData = DataBase.GetValues<GachaRateInfo>(DataBase.TYPE_BY.ID);
                randRare = LocalDataManager.GetRandomRarity(gachaRateData);

                int tmp_charm_rareIndex = UserData.GetActivatedCharmValueOfType(E_CharmType.RARE_UNIT_UP);
                if(tmp_charm_rareIndex > 0){
                    randRare+= 1;
                }

                info = WeaponInfoList[UnityEngine.Random.Range(0 , WeaponInfoList.Length)];
                
            }while((int)randRare != info.Rarity);

            return info;
        }

        /// <summary>
        /// Reads three config entries by appending suffixes to graphKey. The base value must parse
        /// as a BigInteger, while a loop or increase-rate value that fails to parse becomes 0.
        /// </summary>
        public static BigInteger SamplePowGraph(string graphKey, int targetLevel)
        {
            BigInteger baseVal = BigInteger.Parse(SO_Config.values[graphKey + "BaseValue"]);
            var loop              = TypeConverter.TryParse<int>(SO_Config.values[graphKey + "LevelLoop"]) ?? 0;
            var valueIncRate      = TypeConverter.TryParse<int>(SO_Config.values[graphKey + "ValueIncreaseRatePerLevel"]) ?? 0;

            // The growth term is 1 + targetLevel * valueIncRate / loop with truncating BigInteger
            // division, which RoundTo10 then adjusts before it scales baseVal. For example, level
            // 5, rate 3 and loop 2 give 1 + 15 / 2 = 8. loop must be non-zero, since
            // BigInteger.Divide throws DivideByZeroException.
            return baseVal * RoundTo10(
              BigInteger.Add(1,

                            BigInteger.Divide(
                              BigInteger.Multiply(
                                targetLevel,
                               valueIncRate),
                              loop)));
        }
    }
}
