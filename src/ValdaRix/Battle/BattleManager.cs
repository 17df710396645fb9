/*
 * Runs a battle scene. It owns the player, a phase value, and registries of enemies, summons and
 * drop items keyed by each object's Hash, plus a list of exp bones. Start initializes the helpers
 * and calls RestartBattle. RestartBattle clears the previous round, sets the BATTLE phase, which
 * restarts enemy spawning, and re-summons every equipped summon. StageClear, TimeOut and Defeat
 * move to an end phase, which fades out and calls RestartBattle again. New units take their stats
 * from a per-stage cache that PreCalcUnitStat_OfStage fills before CreateEnemy or CreateSummon
 * runs. Update drives spawning and a timer-gated refresh of the summon skill button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using ValdaRix.Common;
using ValdaRix.UI;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    //전투 시작후 플레이어(나=User)가 필드위에 올라와있는 몹 스폰매니저와 몹들, 아군, 그리고 배경과 갖가지 FX들을 관리하는 매니저
    public class BattleManager : BehaviourBase
    {
        /// <summary>
        /// Lazily cached scene instance behind Shared. Awake resets it to null, so the next access
        /// searches the scene again instead of reusing a reference cached before.
        /// </summary>
        private static BattleManager _shared;

        public static BattleManager Shared
        {
            get
            {
                // The Unity null check also treats a destroyed instance as null, so a stale
                // reference is replaced by a fresh FindObjectOfType search.
                if (_shared == null)
                    _shared = FindObjectOfType<BattleManager>();
                return _shared;
            }
        }

        /// <summary>
        /// Gates the "Stage Clear" debug log in StageClear.
        /// </summary>
        private bool LOG = true;
        //-------------------------------------------------
        [Header("Main")]
        [SerializeField] private Animator _camAni;
        /// <summary>
        /// The player is reused across rounds and re-initialized by RestartBattle instead of being
        /// recreated.
        /// </summary>
        [SerializeField] private Player _player;
        /// <summary>
        /// Filled from _player.Hash in Start. Read it through PlayerHash only after Start has run.
        /// </summary>
        [SerializeField] private int _playerHash;
        [SerializeField] private BattleCameraManager _cameraManager;
        [SerializeField] private BattleEnemySummonManager _summonManager;
        [SerializeField] private BattleSkillPreview _skillPreviewManager;
        [SerializeField] private BattleUIMain _battleUiMain; //전투중 UI 매니저 
        [SerializeField] private OutgameUIMain _outgameUiMain; //전투중 UI 매니저 

        [SerializeField] private Transform _t_PlayerLayer;
        [SerializeField] private Transform _t_EnemyLayer;
        [SerializeField] private Transform _t_BulletLayer;
        [SerializeField] private Transform _t_ItemLayer;
        [SerializeField] private Transform _t_EffectLayer;
        [SerializeField] private Transform _t_GroundLayer;
        //-------------------------------------------------
        [SerializeField] private bool _isAuto;
        public Camera MainCam => Camera.main;
        //player는 battleManager에서 관리한다
        //모든 unit, 총알, heldEffect은 hashCode로 관리한다
        public Player Player
        {
            get => _player;
        }
        public int PlayerHash
        {
            get => _playerHash;
        }
        public BattleCameraManager CameraManager => _cameraManager;
        public BattleEnemySummonManager SummonManager => _summonManager;
        public Tracker Tracker => _cameraManager.Tracker;
        public BattleSkillPreview SkillPreviewManager => _skillPreviewManager;
        public BattleUIMain BattleUIMain => _battleUiMain;
        public OutgameUIMain OutgameUIMain => _outgameUiMain;
        public Transform T_PlayerLayer => _t_PlayerLayer;
        public Transform T_EnemyLayer => _t_EnemyLayer;
        public Transform T_BulletLayer => _t_BulletLayer;
        public Transform T_ItemLayer => _t_ItemLayer;
        public Transform T_EffectLayer => _t_EffectLayer;
        public Transform T_GroundLayer => _t_GroundLayer;

        /// <summary>
        /// Background objects, shown one at a time by ChangeBG in list order.
        /// </summary>
        [SerializeField] private List<GameObject> _backGrounds;
        /// <summary>
        /// Index of the active background. It starts at 0, and ChangeBG never moves it back to an
        /// earlier entry.
        /// </summary>
        private int __curBgIndex;
        
        public void ChangeBG()
        {
            // Hides the current background before picking the next one.
            _backGrounds[__curBgIndex].SetActive(false);
            // The clamp stops at the last entry. For example, with 3 backgrounds and index 2, the
            // index stays 2, so the same background is hidden and then shown again.
            __curBgIndex = Mathf.Clamp(__curBgIndex + 1, 0, _backGrounds.Count - 1);
            _backGrounds[__curBgIndex].SetActive(true);
        }
        // dict -> list for indexing
        [Header("State")]
        [SerializeField] private E_GamePhase _phase;
        /// <summary>
        /// The phase saved when the app goes to the background, restored on resume.
        /// </summary>
        private E_GamePhase _phaseBeforePause;
        /// <summary>
        /// Live enemies keyed by Unit.Hash. RegistEnemy adds to it, UnRegistEnemy removes from it,
        /// and ReleaseAllEnemies empties it.
        /// </summary>
        [SerializeField] private SerializableDictionary<int, Enemy> _enemies;
        /// <summary>
        /// Live summons keyed by Unit.Hash. RegistSummon and UnRegistSummon maintain it, and
        /// ReleaseAllAllies empties it at each restart.
        /// </summary>
        [SerializeField] private SerializableDictionary<int, Summon> _allies;
        
        //리스트
        [SerializeField] private List<FX_DeadBone> _expBones;
        /// <summary>
        /// Drop items keyed by their Hash. They are released and cleared on every restart that
        /// follows a real battle.
        /// </summary>
        [SerializeField] private SerializableDictionary<int, BattleDropItem> _dropItems;

        /// <summary>
        /// Created on first use by RefreshSummonsInBattle. While it runs, further refresh requests
        /// are ignored.
        /// </summary>
        [SerializeField] private GameTimer _refreshSummonsInBattleTimer;

        /// <summary>
        /// Invoked after every RegistEnemy call, even when TryAdd found the hash already present.
        /// </summary>
        public UnityEvent<Unit> OnEnemyRegisted { get; set; }
        public UnityEvent<Unit> OnEnemyUnregisted { get; set; }
        public UnityEvent<Unit> OnAllyRegisted { get; set; }
        public UnityEvent<Unit> OnAllyUnregisted { get; set; }

        [SerializeField] private float nextWaveStartZ;

        public E_GamePhase Phase => _phase;
        /// <summary>
        /// True only in BATTLE. Spawning, summon refresh and the StageClear, TimeOut and Defeat
        /// transitions all require this phase.
        /// </summary>
        public bool IsBattlePhase => _phase == E_GamePhase.BATTLE;
        public List<Unit> Enemies
        {
            // Null-conditional, so this returns null when the dictionary is missing. Callers such
            // as Update index and count it directly.
            get => _enemies?.list();
        }

        public List<Unit> Allies
        {
            get => _allies?.list();
        }
        public List<BattleDropItem> DropItmes
        {
            get => _dropItems?.list();
        }

        public bool IsAuto
        {
            get => _isAuto;
            set => _isAuto = value;
        }

        public int CurStage
        {
            // Reads and writes the saved battle progress directly, so changing CurStage changes
            // persisted user data.
            get => UserData.Battle.Stage;
            set => UserData.Battle.Stage = value;
        }

        #region UTIL

        /// <summary>
        /// Maps PLAYER to ENEMY and any other camp to PLAYER.
        /// </summary>
        public static E_Camp GetOppositeCamp(E_Camp hostCamp) => hostCamp == E_Camp.PLAYER ? E_Camp.ENEMY : E_Camp.PLAYER;
        
        //rate만큼 [true]
        public static bool RateCheck(float rate) => rate > Random.Range(0, 100);
        
        /// <summary>
        /// Stage whose enemy stat is cached in __calced_unitStat. The value -1 can never equal a
        /// clamped stage (0 or more), so the first PreCalcUnitStat_OfStage call always loads.
        /// </summary>
        private int __calced_stage = -1;
        /// <summary>
        /// Base stat for units created next. CreateEnemy and CreateSummon read it, so
        /// PreCalcUnitStat_OfStage must run before them.
        /// </summary>
        private UnitStat __calced_unitStat;

        #endregion

        #region Utils

        /// <summary>
        /// Waits until the end of the current frame before clearing FrameHelper, so that frame's
        /// users still see its data.
        /// </summary>
        private IEnumerator Co_FrameHelperClear()
        {
            yield return new WaitForEndOfFrame();
            FrameHelper.Clear();
        }

        /// <summary>
        /// Schedules onFinish after waitTime seconds on the Shared instance's coroutine runner. A
        /// null callback schedules nothing.
        /// </summary>
        public static void WaitAndAction(float waitTime, Action onFinish)
        {
            if (onFinish != null)
            {
                // ReSharper disable once PossibleNullReferenceException
                Shared.StartCoroutine(CO_WaitAndAction(waitTime, onFinish));
            }
        }
        
        /// <summary>
        /// With a wait of 0, the callback runs before the first yield, which Unity executes during
        /// StartCoroutine itself, so it fires inside the WaitAndAction call.
        /// </summary>
        private static IEnumerator CO_WaitAndAction(float waitTime, Action onFinish)
        {
            if (waitTime == 0)
                onFinish();
            else
            {
                // Allocates a new WaitForSeconds each time, through GetWaitForSeconds.
                yield return Shared.GetWaitForSeconds(waitTime);
                onFinish();    
            }
        }

        #endregion
        
        /// <summary>
        /// Clears any static reference left from an earlier instance, so Shared rebinds to the
        /// object found in the scene.
        /// </summary>
        private void Awake()
        {
            _shared = null;
        }

        
        /// <summary>
        /// Initialization order matters: the hash and helper managers are set up and the UserData
        /// listeners are attached before RestartBattle initializes the player and starts the first
        /// round.
        /// </summary>
        private void Start()
        {
            _playerHash = _player.Hash;
            _skillPreviewManager.Init(_player);
            _summonManager.Init();
            // The player reacts to level changes directly, and total power changes re-apply the
            // player's stats.
            UserData.OnChangedLevelEvent.AddListener(_player.LevelUpProc);
            UserData.OnChangedTotalPower.AddListener(ReApplyPlayerStat);
            RestartBattle();
        }

        /// <summary>
        /// The null-conditional removes avoid an exception if the UserData events are already gone
        /// at teardown.
        /// </summary>
        private void OnDestroy()
        {
            UserData.OnChangedLevelEvent?.RemoveListener(_player.LevelUpProc);
            UserData.OnChangedTotalPower?.RemoveListener(ReApplyPlayerStat);
        }

        //업그레이드로 전투력이 바뀌면 플레이어 스탯을 다시 적용한다
        private void ReApplyPlayerStat(int totalPower) => _player.ReApplyStat();

        /// <summary>
        /// Starts or restarts a round. curPhase is captured before the player init and the later
        /// ChangePhase, so the cleanup and the post-clear weapon refresh depend on the phase the
        /// previous round ended in.
        /// </summary>
        public void RestartBattle()
        {
            // NONE here means no round has to be torn down, so the cleanup block below is skipped.
            var curPhase = Phase;
            //플레이어는 매 전투 처음 상태로 시작한다
            _player.Init(this, UnitInfo.Player, _t_PlayerLayer.position, UserData.GetPlayerStat(), Vector3.forward, E_Camp.PLAYER);
            
            // Any phase other than NONE means objects from a round may still exist. Enemies,
            // bones, bullets, effects and drop items are released before anything new spawns.
            if(curPhase != E_GamePhase.NONE)
            {
                GameManager.Shared.Player.ClearBattlePositionInfo();
                ReleaseAllEnemies();
                // Bones still on the field are eaten here, so their experience is granted before
                // the list is cleared.
                UnregistAndEatExpBones();
                ReleaseAllBullets();
                ReleaseAllEffects();
                UnregistAndEatDropItems();
            }
            //현재 전투 포지션의 프레임정보 전부 삭제
            FrameHelper.Clear();

            // Must come before the summoning below. In BATTLE, SummonSummon computes stats from
            // CurStage instead of stage 0.
            ChangePhase(E_GamePhase.BATTLE);
            //장착한 소환수를 플레이어 곁에 소환한다
            ReleaseAllAllies();
            // Summons each non-empty equip slot id at its aligned position beside the player.
            // Empty or null slots are skipped.
            UserData.Summon.EquipList.FindAll(id => !string.IsNullOrEmpty(id)).ForEach(id => SummonSummon(id, GetSummonAlignPos(id), Vector3.forward));

            // Only a restart after a stage clear refreshes the equipped weapon. The 0.25 second
            // Invoke delays the refresh until after this method returns.
            switch (curPhase)
            {
                case E_GamePhase.BATTLE:
                case E_GamePhase.NONE:
                    break;
                case E_GamePhase.CLEAR:
                    Invoke(nameof(RefreshEquippedWeapon), 0.25f);
                    break;
            }
        }
        
        
        #region LifeCycle override
        
        /// <summary>
        /// Unity calls this with true when the app goes to the background and with false when it
        /// returns.
        /// </summary>
        void OnApplicationPause (bool pause)
        {
            if (pause)
            {
                //Pause
                try
                {
                    //Game just entered background
                    _phaseBeforePause = _phase;
                    // NONE stops Update from spawning or refreshing summons while the app is
                    // backgrounded.
                    ChangePhase(E_GamePhase.NONE);
                    GameManager.Shared.Player.ClearBattlePositionInfo();
                    // Any exception from the phase change, position clearing or saving is caught
                    // and only logged, so pausing never throws out of this callback.
                    UserData.SaveAll();
                }
                catch
                {
                    Debug.Log("Pause! : Save Failed!");
                }
            }
            else //복귀하면 일시정지 전 상태로 돌아간다
                _phase = _phaseBeforePause;
        }

        
        /// <summary>
        /// Same shutdown sequence as pausing, without remembering the phase, since the app does not
        /// resume.
        /// </summary>
        void OnApplicationQuit()
        {
            try
            {
                ChangePhase(E_GamePhase.NONE);
                GameManager.Shared.Player.ClearBattlePositionInfo();
                UserData.SaveAll();
            }
            catch
            {
                Debug.Log("Quit Failed!");
            }
        }

        /// <summary>
        /// Runs every frame in every phase. Spawning and summon-skill refresh run only during
        /// BATTLE.
        /// </summary>
        public void Update()
        {
            //무조건 업데이트
            Instantiate_DelayTimerUpdate();
            // Both helpers have empty bodies, since every object is taken from a pool immediately.
            instantiate_Update();
            
            // Enemy spawning needs BATTLE. The summon button is refreshed only when there is a
            // target and at least one summon still has uses left, where ActiveIndex -1 means all
            // uses are spent.
            if (_phase == E_GamePhase.BATTLE)
            {
                //몹 스폰관리
                _summonManager.InternalUpdate();
                //소환수 스킬 버튼을 가장 가까운 적에게 건다
                if (Enemies.Count > 0 && Allies.Exists(ally => ally.ActiveSkillManager.ActiveIndex != -1))
                    RefreshSummonsInBattle();
            }
        }

        #endregion

        
        /// <summary>
        /// Sets the phase and runs its entry action. BATTLE restarts enemy spawning, and every end
        /// phase (CLEAR, TIMEOUT, DEFEAT) fades out and restarts the round.
        /// </summary>
        public void ChangePhase(E_GamePhase phase)
        {
            _phase = phase;
            
            switch (_phase)
            {
                case E_GamePhase.NONE:
                    break;
                case E_GamePhase.BATTLE:
                    _summonManager.ReStartEnemySummoning();
                    break;
                case E_GamePhase.CLEAR:
                case E_GamePhase.TIMEOUT:
                case E_GamePhase.DEFEAT:
                    FadeOutAndRestartBattle();
                    break;
                default:
                    // Any E_GamePhase value not handled above throws, so a new phase must be added
                    // to this switch.
                    throw new ArgumentOutOfRangeException();
            }
        }

        //게임오버일 경우나 , 다음 스테이지로 넘어갈 경우 호출
        private void FadeOutAndRestartBattle()
        {
            // RestartBattle runs in the fade-out callback while the screen is covered, and the
            // fade-in is started afterwards.
            FadeOutHandler.Shared.FadeOut(() => RestartBattle(), () => FadeOutHandler.Shared.FadeIn());
        }
        
        /// <summary>
        /// Ends the round from the last hit. If the last hit came from the enemy camp, the round
        /// counts as a defeat. Otherwise the stage is cleared and the stage counter advances.
        /// Outside BATTLE the call does nothing, so repeated calls cannot clear a stage twice.
        /// </summary>
        public void StageClear(Unit lastHitUnit)
        {
            if (_phase == E_GamePhase.BATTLE)
            {
                if(LOG)
                    Debug.Log("Stage Clear! Refresh Stage");
                
                // The enemy-camp check returns before CLEAR is set, so a defeat never advances the
                // stage.
                if (lastHitUnit.CampType == E_Camp.ENEMY)
                {
                    Defeat();
                    return;
                }
                
                //스테이지 클리어 체크
                ChangePhase(E_GamePhase.CLEAR);

                //연출
                SoundManager.My.PlaySFX("Clear");
                // Runs after ChangePhase(CLEAR) has requested the fade-out and restart.
                IncreaseClearedStage();
            }
        }
        
        //클리어 되고 다시 시작 돌아올때만 불리도록
        private void IncreaseClearedStage()
        {
            // Advances the saved stage and updates the farthest stage reached, then vibrates and
            // saves.
            Debug.Log("Increased Cleared Stage!");
            
            // For example, with stage 7 and farthest 7, stage becomes 8.
            UserData.Battle.Stage = CurStage+1;
            // CurStage now reads the value just written, so farthest becomes max(7, 8) = 8.
            // Replaying an earlier stage never lowers it.
            UserData.Battle.Stage_Farthest = Mathf.Max(UserData.Battle.Stage_Farthest, CurStage);
            MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            UserData.SaveAll();
        }

        //시간초과
        public void TimeOut()
        {      
             // Only a running battle can time out. The phase change starts the fade-out and
             // restart, and progress is saved without advancing the stage.
             if (_phase == E_GamePhase.BATTLE)
             {
                 //스테이지 클리어 체크
                 ChangePhase(E_GamePhase.TIMEOUT);
                 SoundManager.My.PlaySFX("Defeat");
                 UserData.SaveAll();
             }
        }
        
        //게임오버일 경우나 , 다음 스테이지로 넘어갈 경우 호출 PopUp
        public void Defeat()
        {
            // The BATTLE guard makes repeated Defeat calls, or a Defeat after a clear, do nothing.
            if (_phase == E_GamePhase.BATTLE)
            {
                //스테이지 클리어 체크
                ChangePhase(E_GamePhase.DEFEAT);
                SoundManager.My.PlaySFX("Defeat");
                UserData.SaveAll();
            }
        }
        
        //전역 애니메이션 속도
        public void UpdateAllAnimSpeed(float _timeScale)
        {
            // Applies the same animation time scale to every registered enemy, every summon and
            // the player.
            foreach (Unit enemy in Enemies)
                enemy.Body.SetAnimTimeScale(_timeScale);
        
            foreach (var ally in Allies)
                ally.Body.SetAnimTimeScale(_timeScale);
        
            Player.Body.SetAnimTimeScale(_timeScale);
        }
        
        #region [summon Manager kind of work]
        //플레이어 소환시 실행할 소환 관련 비헤이비어들

        //소환시 오른팔~왼팔 사이 소환
        public Vector3 GetSummonAlignPos(Summon summonUnit) => GetSummonAlignPos(summonUnit.ID, isRange:false);
        /// <summary>
        /// Both public overloads pass isRange false, so placement always uses the non-range mode of
        /// the player's align calculation.
        /// </summary>
        public Vector3 GetSummonAlignPos(string summonId) => GetSummonAlignPos(summonId, isRange:false);
        /// <summary>
        /// Delegates to the player in GameManager. Repeated calls ask for the next position, which
        /// lets each equipped summon get its own slot.
        /// </summary>
        private Vector3 GetSummonAlignPos(string summonId, bool isRange) => GameManager.Shared.Player.CalcNextSummonAlignPos(summonId, isRange);

        /// <summary>
        /// Called with a 0.25 second delay by RestartBattle after a stage clear.
        /// </summary>
        public void RefreshEquippedWeapon()
        {
            Player.InitPlayerInfo();
        }
        #endregion
        
        #region [Object Creator]
        
        //bullet 생성 (bullet은 hashCode로 관리)
        //  hostUnit 과 lookVectorOverride, forcePosition 은 소환되는 몬스터 Unit의 공격 대상 설정, lookVectorOverride/forcePosition = Vector3.zero인 경우 hostUnit의 공격목표와 포지션을 참조한다
        // lookVectorOverride : 원하는 방향을 우선적으로 사용 / forcePosition : [Zero]가 아닌경우 - 설정된 값을 bullet의 position으로 우선적으로 사용 
        public Bullet CreateBullet(string bulletID, Unit hostUnit = null, Vector3 lookVectorOverride = default, Vector3 forcePosition = default)
        {
            // Unknown bullet ids log an error and return null, so callers must handle a null
            // bullet.
            if (Statics_Bullet.GetData(bulletID) == null)
            {
                Debug.LogError("해당 bullet DB에 존재하지 않음!");
                return null;
            }

            // The pool supplies the instance, and Shoot then starts it with the same arguments.
            Bullet bullet = BulletPool.CreateBullet(bulletID, hostUnit, lookVectorOverride, forcePosition);

            // A default (zero) lookVectorOverride or forcePosition means the host unit's target
            // and position are used, as described above.
            bullet.Shoot(bulletID, hostUnit, lookVectorOverride, forcePosition);

            return bullet;
        }

        //프리팹을 생성후 assetbundle 로드
        public Effect CreateEffect(string effectID, Vector3 startPos, Vector3 lookVector)
        {
            //production build에서는 effect 갯수 감소로 Invalid alive Effect 에러 발생 -> Instantiate가 아닌 Instantiate_Effect로 pool에서 가지고 와서 사용
            Effect effect = EffectPool.CreateEffect(effectID, startPos, lookVector);
            // Init runs on every pooled effect, so a reused effect is reset to the new id,
            // position and direction.
            effect.Init(effectID, startPos, lookVector);
            return effect;
        }
        
        //새로운 enemy 생성 (hashCode로 관리)
        public void SummonEnemy(string unitId, Vector3 startPos)
        {
            //첫번쨰 소환되는 unit부터 스테이터스 1차 레벨 보정을 시작한다
            PreCalcUnitStat_OfStage(_phase == E_GamePhase.BATTLE ? CurStage : 0);
            // CreateEnemy reads the cache that the previous line filled. Outside BATTLE, stage 0
            // stats are used.
            var u = CreateEnemy(unitId, startPos);
            RegistEnemy((Enemy)u);
        }

        /// <summary>
        /// Loads the enemy stat for a stage into the cache. Stages below 0 or at 34 and above fall
        /// back to stage 0. For example, stage 40 loads stage 0, and calling with 5 twice reads the
        /// data only once.
        /// </summary>
        public void PreCalcUnitStat_OfStage(int stage)
        {
            int resultStage = stage;
            if (stage < 0 || stage >= 34)
                resultStage = 0;

            // Cache hit, so the stat lookup is skipped.
            if (resultStage == __calced_stage)
                return;

            __calced_stage = resultStage;
            __calced_unitStat = LocalDataManager.GetEnemyStatOfStage(__calced_stage);
        }

        //몬스터 생성
        public Unit CreateEnemy(string unitID, Vector3 startPos, bool isBoss = false)
        {
            // Adds an empty stat to the cached one, so the enemy gets its own UnitStat value
            // instead of the cache field. Bosses get the same base stat, and only the isBoss flag
            // differs.
            UnitStat enemyStat = __calced_unitStat + new UnitStat();
            
            Enemy enemy = Instantiate_Enemy(unitID);
            // Enemies start facing the player's current position.
            enemy.Init(this, unitID, startPos, Player.transform.position, enemyStat, E_Camp.ENEMY, isBoss);

            return enemy;
        }

        /// <summary>
        /// TryAdd ignores an enemy whose hash is already registered, but the event below still
        /// fires.
        /// </summary>
        public void RegistEnemy(Enemy e)
        {
            //내 반대편에 적을 등록한다
            _enemies.TryAdd(e.Hash, e);
            OnEnemyRegisted?.Invoke(e);
        }
        
        /// <summary>
        /// Removes the entry immediately and then notifies listeners. A hash that is not registered
        /// still fires the event.
        /// </summary>
        public void UnRegistEnemy(Unit e)
        {
            //바로 지우는 경우
            _enemies.Remove(e.Hash);
            OnEnemyUnregisted?.Invoke(e);
        }


        //새로운 summon 생성
        public void SummonSummon(string summonId, Vector3 startPos, Vector3 lookVec)
        {
            //첫번쨰 소환되는 ally부터 스테이터스 1차 레벨 보정을 시작한다
            PreCalcUnitStat_OfStage(_phase == E_GamePhase.BATTLE ? CurStage : 0);
            // The summon is created from the cache filled just above, so the stage bonus matches
            // the current phase.
            var u = CreateSummon(summonId, startPos, lookVec);
            RegistSummon((Summon)u);
        }

        /// <summary>
        /// Builds a summon from the pool and gives it a stat combined from three parts: the cached
        /// stage stat, an empty stat, and the user's stat for this summon id.
        /// </summary>
        public Unit CreateSummon(string summonId, Vector3 startPos, Vector3 lookVec)
        {
            Summon summon = Instantiate_Summon(summonId);
            // 기존 __calced_unitStat 복제 

            UnitStat summonStat = new UnitStat(__calced_unitStat, new UnitStat(), UserData.GetSummonStat(summonId));

            summon.Init(this, summonId, startPos, summonStat, lookVec, E_Camp.PLAYER);

            return summon;
        }

        /// <summary>
        /// Same duplicate rule as RegistEnemy: TryAdd ignores a known hash, and the event is
        /// invoked anyway.
        /// </summary>
        public void RegistSummon(Summon summonUnit)
        {
            //내 팀에 summon 등록
            _allies.TryAdd(summonUnit.Hash, summonUnit);
            OnAllyRegisted?.Invoke(summonUnit);
        }
        
        public void UnRegistSummon(Unit summonUnit)
        {
            _allies.Remove(summonUnit.Hash);
            OnAllyUnregisted?.Invoke(summonUnit);
        }
        
        /// <summary>
        /// Refreshes the summon skill button at most once per timer cycle. The timer is created on
        /// first use, requests are ignored while it runs, old callbacks are cleared, and then the
        /// refresh runs.
        /// </summary>
        public void RefreshSummonsInBattle()
        {
            // The timer component is created once and attached to this GameObject.
            _refreshSummonsInBattleTimer ??= GameTimer.Create().AddComponentTo(this.gameObject);

            if (_refreshSummonsInBattleTimer.State == E_PausableTimerState.RUN)
                return;
            
            // Clears the callbacks left by the previous cycle, so they do not stack up across
            // refreshes.
            _refreshSummonsInBattleTimer.ActionWhenLifeCycleEnd = null;
            _refreshSummonsInBattleTimer.OnTimerEnd.RemoveAllListeners();
            // The proc restarts the timer, and may complete it at once when no summon or no target
            // is left.
            RefreshSummonsInBattle_Proc();
            
            // Calls IncreaseBaseLifeCycle with 3.0 on the timer and attaches an end listener that
            // only logs.
            _refreshSummonsInBattleTimer.IncreaseBaseLifeCycle(3.0f).OnTimerEnd.AddListener(() =>
            {
                Debug.Log($"activeSummon Used!_Hash reseted. newHash {UnityEngine.Animator.StringToHash("SummonInBattleUIProp_2")}");                
            });
        }

        /// <summary>
        /// Finds the enemy nearest the player and hands it to the last summon that has a one-time
        /// deploy trigger and uses left, then wires the UI button to fire that summon. If either is
        /// missing, it ends the timer cycle.
        /// </summary>
        private void RefreshSummonsInBattle_Proc()
        {
            // Restarting first keeps the timer in RUN, so Update calls that arrive during this
            // proc return early.
            _refreshSummonsInBattleTimer.Restart();
            
            // Each registered summon refreshes its skills, and Allies is assumed to hold only
            // Summon instances.
            foreach (Summon summon in Allies)
                summon.OnRefreshSkill();

            // Records each enemy's distance to the player, keyed by hash, together with the
            // smallest distance found.
            IDictionary<int, UnitLengthPair> unitLengthDic = new Dictionary<int, UnitLengthPair>();
            float nearestLength = float.MaxValue;

            //적 목록을 돌면서,
            Enemies.ForEach(enemy =>
            {
                // Destroyed but still registered enemies compare as false and are skipped.
                if (enemy) //적이 미등록된 상태가 아니라면,
                {
                    //unit과 거리를 계산해
                    float newLength = Vector3.Distance(enemy.transform.position, Player.transform.position);

                    //해시를 키로써 unit과 거리의 쌍을 저장한다.
                    unitLengthDic.Add(enemy.Hash, new UnitLengthPair(){Unit = enemy, Length = newLength});
                    
                    //더 짧다면 갱신한다.
                    if (newLength < nearestLength)
                        nearestLength = newLength;
                }
            });
            
            //가장 가까운 적 = 갱신된 nearestLength와 동일한 length값으로 기록된 pair의 unit
            var nearestTarget = unitLengthDic.Values.FirstOrDefault(x => Mathf.Approximately(x.Length, nearestLength))?.Unit;
            
            //현재 등록된 ally 스킬 출시 트리거 처리
            var summonActiveTriggered =
                _allies.list().Where(item => item.GetHashCode() != gameObject.GetHashCode()).Where(item =>
                    item.IsEquaTriggerTyep(E_EquaTrigger.OneTimeDeployActive));

            // The summon button UI that receives the click action.
            var ui = BattleUIMain.SummonInBattleUIProp;

            //UI 쪽을 [설치완료]로 갱신시킨다.
            ui.OnClick_SummonBtn();
            
            //activeIndex == -1 = 소환 가능 횟수를 모두 사용
            var activeSummon = summonActiveTriggered.LastOrDefault(item => item.ActiveSkillManager.ActiveIndex != -1);

            // Both the unit checks use Unity's bool conversion, so a destroyed summon or target
            // counts as missing, as does null.
            if (activeSummon && nearestTarget) //모든 등록된 ally [SkillActive]가 트리거 된 경우가 아니라면,
            {
                //가장 가까운 적의 해시를 저장한다
                activeSummon.ActiveSkillManager.SummonInBattleUI_Hash = nearestTarget.GetHashCode().ToString();
                
                Debug.Log($"activeSummon[{activeSummon.Name}]_Trigger_Hash updated. \n newHash{Animator.StringToHash("SummonInBattleUIProp_2")}");
                
                //버튼의 스킬 발동시
                ui.ActionWhenClicked_SummonBtn = _ =>
                {
                    // A click fires the chosen summon's trigger and counts one in-battle summon
                    // use in user data.
                    activeSummon.OnTrigger();
                    UserData.Battle.SummonInBattleUsedCount += 1;
                };
            }
            else
            {
                Debug.Log("All activeSummon Used!_Hash reseted.");
                // Completing the cycle stops the RUN state immediately, so the next Update can try
                // again.
                _refreshSummonsInBattleTimer.CompleteLifeCycle();
            }
        }

        /// <summary>
        /// Creates a new GameObject each call instead of taking one from a pool, then initializes
        /// it with the weapon key.
        /// </summary>
        public DropItem_Weapon CreateDropWeapon(string weaponKey, Vector3 startPos)
        {
            DropItem_Weapon droper = Instantiate_WepaonDropItem();
            droper.Init(weaponKey, startPos);
            return droper;
        }

        /// <summary>
        /// Gold drops also get a new GameObject, carrying a BigInteger amount.
        /// </summary>
        public DropItem_Gold CreateDropGold(BigInteger rewardAmount, Vector3 startPos)
        {
            DropItem_Gold droper = Instantiate_GoldDropItem();
            droper.Init(rewardAmount, startPos);
            return droper;
        }
        
        /// <summary>
        /// Bones are kept in a plain list, so adding the same bone twice stores it twice.
        /// </summary>
        public void RegistExpBones(FX_DeadBone fx) => _expBones.Add(fx);
        /// <summary>
        /// Grants the remaining bones at round end. Bones that are destroyed or inactive (already
        /// eaten) are skipped, and then the list is emptied.
        /// </summary>
        public void UnregistAndEatExpBones()
        {
            _expBones.ForEach(x =>
            {
                //아직 먹지 않은 뼈는 경험치를 준다
                if (x && x.gameObject.activeSelf)
                    x.Eat();
            });
            
            _expBones.Clear();
        }
        
        #endregion


        /// <summary>
        /// TryAdd silently ignores a drop item whose hash is already registered.
        /// </summary>
        public void RegistDropItem(BattleDropItem dropItem) => _dropItems.TryAdd(dropItem.Hash, dropItem);
        public void UnregistDropItem(BattleDropItem dropItem) => _dropItems.Remove(dropItem.Hash);
        /// <summary>
        /// Releases every registered drop item's GameObject, then clears the dictionary.
        /// </summary>
        public void UnregistAndEatDropItems()
        {
            _dropItems.list().ForEach(x =>
            {
                x.gameObject.Release();
            });

            _dropItems.Clear();
        }

        #region [salvator]

        //가까운 타겟
        //LOS 체크가 아닌 경우
        public Unit GetNearestEnemy(Vector3 targetPos)
        {
            // Linear scan over registered enemies by straight-line distance. The result is null
            // when none is alive.
            Unit nearUnit = null;
            float closestLength = 0;
            foreach (Unit enemy in Enemies)
            {
                //해당 유닛의 몸체가 파괴가 되면 미등록 상태(다음턴에 제거됨)
                if (enemy == false)
                    continue;

                float curEnemyLength = Vector3.Distance(enemy.transform.position, targetPos);

                // The null check makes the first live enemy the baseline, since closestLength
                // starts at 0.
                if (nearUnit == null || curEnemyLength < closestLength)
                {
                    nearUnit = enemy;
                    closestLength = curEnemyLength;
                }
            }

            return nearUnit;
        }
        
        //가까운 적들 n개를 반환
        //1. 정렬 메소드, 2. n번째 식별 메소드
        public List<Unit> GetNearEnemies(Vector3 targetPos, float rangeLimit = -1.0f, int countLimit = -1)
        {
            // Returns live enemies ordered nearest first. A rangeLimit of 0 or less disables the
            // range filter, and a countLimit of -1 returns every enemy.
            List<UnitLengthPair> lengthPairs = new List<UnitLengthPair>();
            foreach (Unit enemy in Enemies)
            {
                //해당 유닛의 몸체가 파괴가 되면 미등록 상태(다음턴에 제거됨)
                if (enemy == false)
                    continue;

                // Only a positive rangeLimit filters. An enemy exactly at the limit is kept.
                if (rangeLimit > 0.0f)
                {
                    float curLength = Vector3.Distance(enemy.transform.position, targetPos);
                    if (curLength > rangeLimit)
                        continue;
                }

                lengthPairs.Add(new UnitLengthPair(){Unit = enemy, Length = Vector3.Distance(enemy.transform.position, targetPos)});
            }

            // Ascending sort by distance. Equal distances compare as 0.
            lengthPairs.Sort((x, y) => { return x.Length < y.Length ? - 1 : x.Length == y.Length ? 0 : 1; });

            List<Unit> unitList = new List<Unit>();
            for (int i = 0; i < lengthPairs.Count; i++)
            {
                // A countLimit of -1 never matches i, so there is no cap. A countLimit of 0
                // returns an empty list.
                if (i == countLimit)
                    break;

                unitList.Add(lengthPairs[i].Unit);
            }

            return unitList;
        }

        //플레이어와의 거리가 limitRangeWithPlayer 이하인 몬스터를 리턴
        public Unit GetNearestEnemy_InNearPlayer(Vector3 targetPos, Vector3 playerPos, float limitRangeWithPlayer)
        {
            // Compares squared distances to avoid square roots. The limit is squared too, so for
            // example 5 becomes 25.
            Unit nearUnit = null;
            float closestLength = float.MaxValue;
            // Squaring keeps the comparison in the same units as SqrMagnitude.
            float limitLength = limitRangeWithPlayer * limitRangeWithPlayer;
            
            foreach (Unit enemy in Enemies)
            {
                //해당 유닛의 몸체가 파괴가 되면 미등록 상태(다음턴에 제거됨)
                if (enemy == false)
                    continue;

                float curEnemyLengthWithPlayer = Vector3.SqrMagnitude(enemy.transform.position - playerPos);
                // Enemies at or beyond the limit from the player get float.MaxValue. That never
                // passes the strict less-than below, so they are never picked.
                float curEnemyLength = curEnemyLengthWithPlayer < limitLength ? Vector3.SqrMagnitude(enemy.transform.position - targetPos) : float.MaxValue;

                if (curEnemyLength < closestLength)
                {
                    nearUnit = enemy;
                    closestLength = curEnemyLength;
                }
            }

            return nearUnit;
        }
        
        //가까운 타겟
        public Unit GetNearestAlly(Vector3 targetPos)
        {
            // Same scan as GetNearestEnemy, over registered summons.
            Unit nearUnit = null;
            float closestLength = 0;
            foreach (Unit ally in Allies)
            {
                //해당 유닛의 몸체가 파괴가 되면 미등록 상태(다음턴에 제거됨)
                if (ally == false)
                    continue;

                float curAllyLength = Vector3.Distance(ally.transform.position, targetPos);

                if (nearUnit == null || curAllyLength < closestLength)
                {
                    nearUnit = ally;
                    closestLength = curAllyLength;
                }
            }

            return nearUnit;
        }

        /// <summary>
        /// Looks up enemies first, then summons, by linear scan. Hash 0 returns null at once.
        /// </summary>
        public Unit GetUnitByHash(int unitHash)
        {
            if(unitHash == 0)
                return null;
            
            if (_enemies != null)
            {
                foreach (KeyValuePair<int, Enemy> keyValue in _enemies)
                {
                    if (unitHash == keyValue.Key)
                        return keyValue.Value;
                }
            }

            if (_allies != null)
            {
                foreach (KeyValuePair<int, Summon> keyValue in _allies)
                {
                    if (unitHash == keyValue.Key)
                        return keyValue.Value;
                    
                }
            }


            return null;
        }

        #endregion
        /// <summary>
        /// Releases every live summon back to the pool in reverse order, then clears the
        /// dictionary, including entries that were skipped.
        /// </summary>
        public void ReleaseAllAllies()
        {
            var allyList = Allies;
            // Reverse order keeps the indices still to be visited valid if a release changes the
            // list.
            for (int i = allyList.Count - 1; i >= 0; i--)
            {
                var curAlly = allyList[i];
                //미리 풀에 반환되어 void된 경우 continue
                if (curAlly.IsVoid)
                    continue;

                if (curAlly.isActiveAndEnabled)
                    curAlly.gameObject.Release();
            }
            
            _allies.Clear();
        }

        /// <summary>
        /// Knocks every enemy upward by Vector3.up * 3, which is (0, 3, 0), except those already
        /// DEAD or RESPAWN. Enemies are not unregistered here.
        /// </summary>
        public void KillAllEnemies()
        {
            for (int i = 0; i < Enemies.Count; i++)
            {
                Enemy enemy = (Enemy)Enemies[i];
                
                if (enemy.State == E_UnitState.DEAD || enemy.State == E_UnitState.RESPAWN)
                    continue;

                enemy.BounceToSky(Vector3.up*3.0f);
            }
        }

        /// <summary>
        /// Same pattern as ReleaseAllAllies: reverse order, skip void units, release only active
        /// and enabled ones, then clear.
        /// </summary>
        public void ReleaseAllEnemies()
        {
            for (int i = Enemies.Count - 1; i >= 0; i--)
            {
                Unit enemy = Enemies[i];
                //미리 풀에 반환되어 void된 경우 continue
                if (enemy.IsVoid)
                    continue;

                if (enemy.isActiveAndEnabled)
                    enemy.gameObject.Release();
            }
            
            _enemies.Clear();
        }
        
        /// <summary>
        /// Bullets are found through the bullet layer's children rather than a registry. Iterating
        /// in reverse keeps the remaining indices valid if releasing detaches a child.
        /// </summary>
        public void ReleaseAllBullets()
        {
            for (int i = T_BulletLayer.childCount - 1; i >= 0; i--)
            {
                GameObject childObj = T_BulletLayer.GetChild(i).gameObject;

                // Inactive children are assumed to be in the pool already and are skipped.
                if (childObj.activeInHierarchy == false)
                    continue;

                childObj.Release();
            }
        }

        /// <summary>
        /// Same child-scan release as bullets, over the effect layer.
        /// </summary>
        public void ReleaseAllEffects()
        {
            for (int i = T_EffectLayer.childCount - 1; i >= 0; i--)
            {
                GameObject childObj = T_EffectLayer.GetChild(i).gameObject;

                if (childObj.activeInHierarchy == false)
                    continue;

                childObj.Release();
            }
        }

        public void InitToastPopups()
        {
        }
        #region CreateToastPopup
        
        /// <summary>
        /// Resolves the sprite for the item type and delegates to the sprite overload. itemAmount
        /// is not used.
        /// </summary>
        public void CreateToastPopup(string content, E_ItemType itemType = E_ItemType.NONE, string itemAmount = "")
        {
            var itemSprite = GameManager.Shared.ClientRes.GetItemSpriteByType(itemType);
            CreateToastPopup(content, itemSprite);
        }

        /// <param name="content">[[N Gold In Using] 보상을 수령하였습니다.]</param>
        /// <param name="itemSprite">[null]을 입력하면 코인 이미지로 대체됩니다</param>
        public void CreateToastPopup(string content, Sprite itemSprite = default)
        {
            // Prefixes the text with a white color tag.
            string contentOutput = $"[color=white]{content}";

            var new_uiToast = BattleUIMain.PopupPooling.GetItem();
            // Passing false keeps the local transform, so the localPosition below is relative to
            // this manager.
            new_uiToast.transform.SetParent(gameObject.transform, false);
            // Stacks toasts downward. For example, with two existing toasts whose OffsetY is 100
            // each, y = -650 - 200 = -850.
            new_uiToast.transform.localPosition = new Vector3(0.0f, -650.0f - BattleManager.Shared.BattleUIMain.ToastPopups.Sum(toast=>toast.OffsetY), 0.0f);

            var newToast = new_uiToast.GetComponent<UIToast>();
            newToast.Init(itemSprite, contentOutput);
            
            // Registering the toast lets its OffsetY push later toasts further down.
            BattleManager.Shared.BattleUIMain.RegistToastPopup(newToast);
        }
        #endregion

        #region [Instantiate]

        public static bool IsTutorial { get; set; }

        /// <summary>
        /// Returns a new WaitForSeconds on every call.
        /// </summary>
        public WaitForSeconds GetWaitForSeconds(float waitTime) => new WaitForSeconds(waitTime);

        /// <summary>
        /// Enemies spawn at the enemy layer facing back, then Init moves them to their start
        /// position.
        /// </summary>
        private Enemy Instantiate_Enemy(string unitId) => (Enemy)UnitPool.CreateUnit(unitId, T_EnemyLayer.position, Vector3.back);

        /// <summary>
        /// Maps the summon id to its unit id through LocalDataManager, and spawns at the player
        /// layer facing forward.
        /// </summary>
        private Summon Instantiate_Summon(string summonId) => (Summon)UnitPool.CreateUnit(LocalDataManager.GetSummonInfo(summonId).UnitId, T_PlayerLayer.position, Vector3.forward);

        /// <summary>
        /// Each drop item gets a new GameObject named after its type.
        /// </summary>
        private DropItem_Weapon Instantiate_WepaonDropItem() => new GameObject(nameof(DropItem_Weapon)).AddComponent<DropItem_Weapon>();

        private DropItem_Gold Instantiate_GoldDropItem() => new GameObject(nameof(DropItem_Gold)).AddComponent<DropItem_Gold>();

        //지연 생성은 없다 : 모든 오브젝트는 풀에서 바로 생성된다
        private void Instantiate_DelayTimerUpdate() { }
        private void instantiate_Update() { }

        #endregion

        /// <summary>
        /// Pairs a unit with its measured distance, for sorting and nearest-unit matching.
        /// </summary>
        private class UnitLengthPair
        {
            public Unit Unit;
            public float Length;
        }
    }
}
