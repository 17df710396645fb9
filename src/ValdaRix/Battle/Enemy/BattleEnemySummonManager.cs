/*
 * Runs enemy waves for a battle stage, summoning each wave when a GameTimer interval finishes.
 * Init sets up the timer, the summon area and the portal anchor. ReStartEnemySummoning resets the
 * counters and summons the first wave at once. Each wave either summons a group of regular enemies
 * or, when SummonCount returns zero, a boss. Every summon raises _curSummonCount and every
 * IncreaseKillCount call raises _killCount. Once waves stop and the two counts match, the stage is
 * cleared through BattleManager.
 */
using ValdaRix.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace ValdaRix.Battle
{
    public class BattleEnemySummonManager : MonoBehaviour
    {
        #region Field

        [SerializeField]
        Transform _summonAreaObj;
        [SerializeField]
        Transform _portalAnchor;

        [SerializeField]
        Animator _anim_Portal_Red;

        /// <summary>
        /// Its finish callback is SummonEnemyWave, registered in Init, so each completed interval
        /// produces the next wave.
        /// </summary>
        [Header("소환 타이머")]
        [SerializeField]
        GameTimer _summonTimer;

        [SerializeField]
        bool _isEnemySummoning;

        [SerializeField]
        int _curSummonCount;
        [SerializeField]
        int _killCount;

        [SerializeField]
        bool _isStop;

        /// <summary>
        /// The interval given to the summon timer between waves.
        /// </summary>
        const float _summonCoolTime = 1;

        [SerializeField]
        Rect _summonAreaRect;

        /// <summary>
        /// Counts waves summoned since the last reset. SummonCount reads it to size the next wave,
        /// and SummonEnemyWave reads it to decide when to stop.
        /// </summary>
        int _curWaveCount;


        /// <summary>
        /// Listeners receive RemainCount, not the kill count. It is invoked after each kill and
        /// after each wave.
        /// </summary>
        public UnityEvent<int> OnKillCountChanged { get; private set; } = new UnityEvent<int>();

        bool _isInitialized;
        #endregion

        #region Property

        public Transform PortalAnchor { get { return _portalAnchor; } }

        public bool IsEnemySummoning => _isEnemySummoning;

        /// <summary>
        /// 현재 웨이브에서 잡은 적 수
        /// </summary>
        public int KillCount => _killCount;

        /// <summary>
        /// 현재 웨이브에서 남은 적 수
        /// </summary>
        public int RemainCount => _curSummonCount - _killCount;


        /// <summary>
        /// 현재 웨이브에 소환될 적 수
        /// </summary>
        public int SummonCount
        {
            get
            {
                int count = 0;
                // From stage 10 on, any wave at or past BossWaveNumber returns zero, which
                // SummonEnemyWave treats as a boss wave.
                if (BattleManager.Shared.CurStage >= 10 && _curWaveCount >= BattleConstant.BossWaveNumber)
                {
                    return count;
                }

                // On stage 1 the wave size shrinks by one per wave, and on other stages it grows
                // by one. If it reaches zero it also triggers a boss wave.
                if (BattleManager.Shared.CurStage == 1)
                {
                    count = BattleConstant.BatchEnemyStart - _curWaveCount;
                }
                else
                {
                    count = BattleConstant.BatchEnemyStart + _curWaveCount;
                }

                // Caps the size at BatchEnemyMax; for example, with a start of 5 and a max of 8,
                // stage 2 wave 4 gives 9, which is returned as 8.
                return count > BattleConstant.BatchEnemyMax ? BattleConstant.BatchEnemyMax : count;
            }
        }
        public Rect SummonAreaRect
        {
            get
            {
                return _summonAreaRect;
            }
        }

        /// <summary>
        /// 전투 영역 설정중인지 확인
        /// </summary>
        public bool IsSummonAreaRestricted
        {
            get
            {
                // True when clamping the summon area object's position would move it.
                return CropBattleArea(_summonAreaObj.position) != _summonAreaObj.position;
            }
        }

        /// <summary>
        /// 스테이지 종료 조건 충족 여부
        /// </summary>
        public bool IsSummonFinished
        {
            get
            {
                // Both conditions are needed, so that a moment with no live enemies between waves
                // does not count as the end.
                return _isStop && RemainCount == 0;
            }
        }

        #endregion Property

        #region public method

        public void Init()
        {
            _killCount = 0;
            _curSummonCount = 0;
            _curWaveCount = 0;

            {
                _isEnemySummoning = false;

                // Registers SummonEnemyWave as the finish callback. That is how waves chain, since
                // each wave starts the next interval.
                _summonTimer.SetInterval(_summonCoolTime, "소환 대기시간").OnFinished(SummonEnemyWave);

                _summonAreaObj.Set("전투 영역 설정", BattleConstant.BattleWorldArea.center);
                _summonAreaObj.localScale = new Vector3(BattleConstant.BattleArea.x, 0.1f, BattleConstant.BattleArea.y);

                var ySize = BattleConstant.BattleZoneYSize;
                _summonAreaRect = new Rect(new Vector2(-13.60f, ySize - 20), new Vector2(28.0f, 30.0f)).Rescale(BattleConstant.BattleArea, em: E_Axis.X);

                {
                    _portalAnchor.position = new Vector3(0, ySize, 0);
                }
            }

            // Run after setup so the timer and flags are in their stopped state until
            // ReStartEnemySummoning is called.
            StopEnemySummoning();

            // Until this is set, InternalUpdate does nothing, so it can be called before Init
            // without touching the unset summon area.
            _isInitialized = true;
        }

        /// <summary>
        /// 유닛이 죽었을 때 처리
        /// </summary>
        /// <param name="e"></param>
        public void IncreaseKillCount(Unit e)
        {
            // The kill is counted before the remaining count is broadcast, so listeners see the
            // value after this death.
            ++_killCount;
            OnKillCountChanged?.Invoke(RemainCount);

            // The stage clears only after waves have stopped and every summoned enemy, the boss
            // included, has been killed.
            if (_isStop && IsSummonFinished)
            {
                StageClear();
            }
        }

        public void StageClear()
        {
            Debug.Log($"Stage {BattleManager.Shared.CurStage} Clear!!!!");
            BattleManager.Shared.StageClear(BattleManager.Shared.Player);
        }

        public void ReStartEnemySummoning()
        {
            _isEnemySummoning = true;
            _isStop = false;
            _killCount = 0;
            _curSummonCount = 0;
            _curWaveCount = 0;

            // The first wave is summoned directly below rather than after the first interval;
            // later waves come from the timer callback.
            _summonTimer.ResetAndPlay();

            SummonEnemyWave();
        }

        public void StopEnemySummoning()
        {
            // This guard makes repeated calls do nothing, and so does a call while not summoning.
            if (_isEnemySummoning == false || _isStop)
                return;

            _isEnemySummoning = false;
            _isStop = true;
            _killCount = -1;
            // Pausing the interval keeps the finish callback from firing, so no further waves are
            // summoned.
            _summonTimer.IntervalObj.Pause();
        }

        #endregion  public method

        public void InternalUpdate()
        {
            if (_isInitialized == false)
                return;

            // 전투장 이탈 방지
            {
                // Clamps the summon area object back into the battle area each time this is
                // called.
                var pos = _summonAreaObj.position;

                _summonAreaObj.position = CropBattleArea(pos);
            }
        }

        public Vector3 CropBattleArea(Vector3 pos)
        {
            return pos;
        }

        void SummonEnemyWave()
        {
            // Drops a timer callback that arrives after summoning was stopped.
            if (_isEnemySummoning == false)
                return;

            {
                // The next interval starts before this wave is built, so the wave timing does not
                // depend on how long summoning takes.
                _summonTimer.StartNewInterval(_summonCoolTime, $"{BattleManager.Shared.CurStage}Stage #{_curWaveCount} : 소환 대기시간");

                var summonCount = SummonCount;

                if (summonCount == 0)
                {
                    CreateBoss();
                }
                else
                {
                    if (BattleManager.Shared.CurStage >= 1)
                    {
                        CreateEnemyBunch_Group(summonCount);
                    }
                }

                // The wave counter rises after the size is read, so wave 0 uses the start size.
                ++_curWaveCount;
                OnKillCountChanged?.Invoke(RemainCount);

                //스테이지의 마지막 웨이브 : 남은 적을 모두 잡으면 클리어
                if (_curWaveCount > BattleConstant.BossWaveNumber)
                {
                    _isStop = true;
                    // After the wave at BossWaveNumber has been summoned, no more waves come; the
                    // stage then ends through IncreaseKillCount.
                    _summonTimer.IntervalObj.Pause();
                }
            }
        }

        #region 곡지
        void CreateBoss()
        {
            // The boss is counted as a summon, so RemainCount stays above zero until it is killed.
            ++_curSummonCount;
            var spot = new GameObject(nameof(EnemySummonSpot)).AddComponent<EnemySummonSpot>();
            spot.transform.SetParent(BattleManager.Shared.T_EnemyLayer, false);
            // The boss spot sits at x 0, at twice the battle area's yMax on z, which matches the
            // depth used for group spawns.
            spot.transform.localPosition = new Vector3(0, BattleConstant.BattleZoneYSize, BattleConstant.BattleArea.yMax * 2);
            spot.StartSummon(LocalDataManager.GetBossUnitInfo(BattleManager.Shared.CurStage).key);
        }

        void CreateEnemyBunch_360(int summonCount)
        {
            // Only the x component is used as the angular step in degrees, so the step varies at
            // random per wave.
            var randomDir = UnityEngine.Random.insideUnitCircle.normalized * 360 / summonCount;

            for (int i = 0; i < summonCount; i++)
            {
                // Offsetting by half a step keeps the first unit off angle zero; units sit at 0.5,
                // 1.5, 2.5 steps and so on.
                var dirIndex = i + 0.5f;
                var sin = Mathf.Sin(Mathf.Deg2Rad * randomDir.x * dirIndex);
                var cos = Mathf.Cos(Mathf.Deg2Rad * randomDir.x * dirIndex);
                if (MathT.IsZero(sin))
                    sin = 0;
                if (MathT.IsZero(cos))
                    cos = 0;

                var dir = new Vector2(sin, cos);
                // Positions lie on an ellipse whose x radius is xMax and whose z radius is twice
                // yMax.
                var randomPos = new Vector3(dir.x * BattleConstant.BattleArea.xMax, BattleConstant.BattleZoneYSize, dir.y * BattleConstant.BattleArea.yMax * 2);

                var createPos = CropBattleArea(randomPos);

                SummonRandomUnit(createPos);
            }
        }

        void CreateEnemyBunch_Group(int summonCount)
        {
            var pivot = BattleConstant.BattleArea.xMin * 1.25f;

            GameObject groupHandler = new GameObject("GroupHandler");
            groupHandler.transform.SetParent(_summonAreaObj, true);
            groupHandler.transform.localScale = Vector3.one;

            // The sign makes the line start at the pivot and step by one unit toward the area
            // centre. For example, xMin -10 gives pivot -12.5 and x values -12.5, -11.5 and so on.
            var randomDirIndex = pivot < 0 ? 1 : -1;

            for (int i = 0; i < summonCount; i++)
            {
                var randomPos = new Vector3((pivot + i) * randomDirIndex, BattleConstant.BattleZoneYSize, BattleConstant.BattleArea.yMax * 2);

                var createPos = CropBattleArea(randomPos);

                SummonRandomUnit(createPos);
            }

            Destroy(groupHandler);
        }

        void CreateEnemyBunch_FrontLine(int summonCount)
        {
            var pivot = BattleConstant.BattleArea.xMin * 1.25f;

            var randomDirIndices = new int[] { 0, 1 };
            var randomDirIndex = randomDirIndices[BattleManager.Shared.CurStage % randomDirIndices.Length].Random();

            for (int i = 0; i < summonCount; i++)
            {
                var randomPos = new Vector3((pivot + i) * randomDirIndex, BattleConstant.BattleZoneYSize, BattleConstant.BattleArea.yMax * 2);

                var createPos = CropBattleArea(randomPos);

                SummonRandomUnit(createPos);
            }
        }

        void CreateEnemyBunch_Stage1(int summonCount)
        {
            // The loop runs summonCount + 1 times, so a count of 3 starts coroutines that spawn 3,
            // 2, 1 and 0 units.
            for (int i = 0; i <= summonCount; i++)
            {
                var curSummonCount = summonCount - i;

                StartCoroutine(CO_SummonEnemy_Stage1(curSummonCount));
            }
        }

        IEnumerator CO_SummonEnemy_Stage1(int summonCount)
        {
            // The side is chosen once per coroutine from the sign of a random x, so every unit in
            // one coroutine spawns on the same side.
            var randomDirIndex = UnityEngine.Random.insideUnitCircle.x < 0 ? E_Dir.Left : E_Dir.Right;

            var interval = 1f;

            for (int i = 0; i < summonCount; i++)
            {
                // Units step by one unit along x from xMin, with the sign set by the chosen side,
                // at depth yMax.
                var randomPos = new Vector3((BattleConstant.BattleArea.xMin + i) * (int)randomDirIndex, BattleConstant.BattleZoneYSize, BattleConstant.BattleArea.yMax);

                var createPos = CropBattleArea(randomPos);

                SummonRandomUnit(createPos);

                yield return new WaitForSeconds(WaitTimeHelper.Get(interval));
            }
        }

        /// <summary>
        /// 포탈 근접 소환 동료
        /// </summary>
        void CreateEnemyBunch_NearPortal(int summonCount)
        {
            // The number summoned comes from BatchEnemyMax rather than the summonCount argument.
            var maxSummonCount = BattleConstant.BatchEnemyMax;

            StartCoroutine(CO_SummonEnemyFromPortal(maxSummonCount));
        }

        IEnumerator CO_SummonEnemyFromPortal(int summonCount)
        {

            var offset = Vector2.one * 0.1f;

            var interval = 1f;
            for (int i = 0; i < summonCount; i++)
            {
                // Each unit's position is derived from the portal anchor's position and a random
                // unit direction scaled by a 0.1 offset.
                var rand = _portalAnchor.transform.position.Multiple(UnityEngine.Random.insideUnitCircle.normalized.Multiple(offset));

                var randomPos = new Vector3(rand.x, rand.y, rand.z);

                var createPos = CropBattleArea(randomPos);

                SummonRandomUnit(createPos);

                yield return new WaitForSeconds(WaitTimeHelper.Get(interval));
            }
        }

        #endregion 곡지

        void SummonRandomUnit(Vector3 startPos)
        {
            // Random.Range with int bounds excludes the upper bound, so any type from Normal up
            // to, but not including, Boss can be picked.
            var unitType = (E_EnemyType)UnityEngine.Random.Range(UnityEnumExtension.EnumToInt(E_EnemyType.Normal), UnityEnumExtension.EnumToInt(E_EnemyType.Boss));
            SummonUnit(unitType, startPos);
        }

        void SummonUnit(E_EnemyType type, Vector3 startPos)
        {
            // Every regular summon is counted here before the enemy is requested, which keeps
            // RemainCount in step with kills.
            ++_curSummonCount;
            BattleManager.Shared.SummonEnemy(BattleConstant.EnemyUnitIDs[type], startPos);
        }

        Unit CreateRandomUnit(Vector3 startPos)
        {
            // The upper bound is exclusive, so RangedTanker and any type after it are never
            // picked.
            var unitType = (E_EnemyType)UnityEngine.Random.Range(UnityEnumExtension.EnumToInt(E_EnemyType.Normal), UnityEnumExtension.EnumToInt(E_EnemyType.RangedTanker));

            return CreateUnit(unitType, startPos);
        }

        Unit CreateUnit(E_EnemyType type, Vector3 startPos)
        {
            var unitID = BattleConstant.EnemyUnitIDs[type];
            // Units made this way get the boss flag only for the Boss type. They are not added to
            // _curSummonCount, so they do not affect RemainCount.
            var enemy = BattleManager.Shared.CreateEnemy(unitID, startPos, type == E_EnemyType.Boss);

            return enemy;
        }
    }
}
