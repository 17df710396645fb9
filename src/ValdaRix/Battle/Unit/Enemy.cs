/*
 * An enemy unit that walks to the player, stops at attack range and strikes at its attack rate; a
 * boss also counts down a clear time limit read from remote config. On death it drops an
 * experience bone and gold and counts the kill. A second later it unregisters and releases itself
 * if it is still dead.
 */
namespace ValdaRix.Battle
{
    public class Enemy : ValdaRix.Battle.Unit
    {
        [UnityEngine.SerializeField] private bool _isBoss;
        public bool IsBoss => _isBoss;
        private float _atkDelay, _bossLimitTime;

        public void Init(BattleManager battleManager, string unitId, UnityEngine.Vector3 startPos, UnityEngine.Vector3 targetPos, UnitStat stat, E_Camp camp, bool isBoss)
        {
            _isBoss = isBoss;
            // This is read on every Init, so each boss starts with the full limit.
            _bossLimitTime = Lanlezo.Statics.RemoteConfig.GetFloat(Lanlezo.Statics.RemoteConfig.Battle_BossClearLimitTimeSec);
            UnitInfo = ValdaRix.Common.LocalDataManager.GetUnitInfo(unitId);
            base.Init(battleManager, unitId, startPos, stat, targetPos - startPos, camp);
        }

        //전투 중 플레이어에게 다가가 공격 사거리에서 멈추고 공격 속도마다 때린다 (보스는 제한 시간이 지나면 시간 초과)
        protected override void Update()
        {
            var bm = BattleManager.Shared;
            if (_state != E_UnitState.IDLE || UnitInfo == null || !bm.IsBattlePhase)
                return;
            if (_isBoss && (_bossLimitTime -= UnityEngine.Time.deltaTime) <= 0)
                bm.TimeOut();
            var gap = bm.Player.FollowPosition - FollowPosition;
            gap.y = 0;
            if (gap.magnitude > UnitInfo.AtkRange + 0.01f)
                CachedTransform.position += gap.normalized * UnityEngine.Mathf.Min(UnitInfo.MoveSpeed * UnityEngine.Time.deltaTime, gap.magnitude - UnitInfo.AtkRange);
            else if ((_atkDelay -= UnityEngine.Time.deltaTime) <= 0)
            {
                // _atkDelay starts at 0, so the first hit lands on arrival; with an AtkSpd of 2,
                // later hits come 0.5 seconds apart.
                _atkDelay = 1f / UnitInfo.AtkSpd;
                bm.Player.TakeDamage(_unitStat.Attack, this);
            }
        }

        //하늘로 튕겨내며 죽인다
        public void BounceToSky(UnityEngine.Vector3 force)
        {
            if (_body)
                _body.AddForceToRagdoll(force);
            // Damage equal to the current HP kills outright and credits the player.
            TakeDamage(_curHP, BattleManager.Shared.Player);
        }

        //사망 : 경험치 뼈와 골드를 떨구고 킬 카운트를 올린다
        protected override void DeadProc()
        {
            var bm = BattleManager.Shared;
            var pos = CachedTransform.position;
            if (UnitInfo != null)
            {
                var bone = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<FX_DeadBone>(nameof(FX_DeadBone)), pos, UnityEngine.Quaternion.identity, bm.T_ItemLayer);
                bone.StartDrop(UnitInfo.DeadBone);
                bm.RegistExpBones(bone);
                bm.CreateDropGold(UnitInfo.DeadGold, pos);
            }
            bm.SummonManager.IncreaseKillCount(this);
            //쓰러지는 연출 뒤 등록 해제
            BattleManager.WaitAndAction(1.0f, () =>
            {
                // Cleanup is skipped if the unit left DEAD during the delay.
                if (_state != E_UnitState.DEAD)
                    return;
                bm.UnRegistEnemy(this);
                Release();
            });
        }
    }
}
