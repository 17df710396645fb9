namespace ValdaRix.Battle
{
    public class EnemySummonSpot : UnityEngine.MonoBehaviour
    {
        private readonly float _summonWaitTime;
        [UnityEngine.SerializeField]
        private string _summonEnemyID;
        public void StartSummon(string _id)
        {
            this._summonEnemyID = _id;
            float summonTime = 0f;
            var igtManager = ValdaRix.Battle.STATIC.IGT_Manager.StartIGT_Manager(this.gameObject);
            igtManager.Update = () => 
            {
                summonTime += UnityEngine.Time.deltaTime;
                if(summonTime >= this._summonWaitTime)
                {
                    UnityEngine.Object.Instantiate<ValdaRix.Battle.Enemy>(ValdaRix.Battle.STATIC.EnemyPool.GetEnemy(this._summonEnemyID), ValdaRix.Battle.STATIC.EnemyEmitter.transform).transform.localPosition = this.transform.localPosition;
                    ValdaRix.Battle.STATIC.BattleSkillEffectPool.GetEffect("VFX_Boss_Summon_Ro", this.transform.localPosition);
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
            ;
            igtManager.StopAction = () => 
            {
                ValdaRix.Battle.STATIC.BattleSkillEffectPool.GetEffect("VFX_Boss_Summon_Ro", this.transform.localPosition);
                UnityEngine.Object.Instantiate<ValdaRix.Battle.Enemy>(ValdaRix.Battle.STATIC.EnemyPool.GetEnemy(this._summonEnemyID), ValdaRix.Battle.STATIC.EnemyEmitter.transform).transform.localPosition = this.transform.localPosition;
            }
            ;
        }
    }
}
