/*
 * Sets up a summoned unit from summon info looked up by id and fires its skill once per
 * deployment. Init fills the summon info, the unit info and a fresh ActiveSkillManager before base
 * initialization runs. OnTrigger later reads that manager to decide whether the skill is still
 * available and which unit to target.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;
using Lanlezo.Statics;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public class Summon : Unit
    {
        [Header("=====[Summon]=====")]
        [SerializeField] SummonInfo _info_Summon;


        public SummonInfo Info_Summon => _info_Summon;

        public override string Name => _info_Summon != null ? _info_Summon.Name : base.Name;

        public override void Init(BattleManager battleManager, string summonId, Vector3 startPos, UnitStat stat, Vector3 lookVector, E_Camp camp)
        {
            InitSummonInfo(LocalDataManager.GetSummonInfo(summonId));
            // Without summon info, UnitInfo is set to null instead of being looked up.
            UnitInfo = _info_Summon != null ? LocalDataManager.GetUnitInfo(_info_Summon.UnitId) : null;
            // A new manager on each Init resets the per-deployment skill state.
            ActiveSkillManager = new ActiveSkillManager();
            base.Init(battleManager, summonId, startPos, stat, lookVector, camp);
        }

        public void InitSummonInfo(SummonInfo summonInfo)
        {
            _info_Summon = summonInfo;
        }

        /// <summary>
        /// Only the one-time deploy trigger applies, and only when the summon has a skill id;
        /// missing summon info yields false.
        /// </summary>
        public override bool IsEquaTriggerTyep(E_EquaTrigger trigger) => trigger == E_EquaTrigger.OneTimeDeployActive && !string.IsNullOrEmpty(_info_Summon?.SkillId);

        //소환수 액티브 스킬 : 배치당 1회
        public override void OnTrigger()
        {
            if (ActiveSkillManager.ActiveIndex == -1)
                return;

            // Marking the skill as used before casting stops a second call from firing it again.
            ActiveSkillManager.ActiveIndex = -1;
            // A hash that fails to parse falls back to 0 for the lookup.
            var target = BattleManager.Shared.GetUnitByHash(int.TryParse(ActiveSkillManager.SummonInBattleUI_Hash, out var hash) ? hash : 0);
            var sko = BattleSkillObject.Create(_info_Summon.SkillId, this);
            if (sko)
            {
                sko.DoSkill(this, target);
                // The skill object is destroyed once its info's instance time has passed.
                Destroy(sko.gameObject, sko.Info.InstanceTime);
            }
        }
    }

    //소환수 액티브 스킬 상태 (ActiveIndex == -1 : 사용 완료)
    public class ActiveSkillManager
    {
        public int ActiveIndex;
        public string SummonInBattleUI_Hash;
    }
}
