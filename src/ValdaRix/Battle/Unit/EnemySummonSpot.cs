/*
 * Summons one enemy at this spot after a wait counted by an IGT manager tick, registers the enemy
 * with the battle, plays the summon effect and destroys the spot.
 */
namespace ValdaRix.Battle
{
    public class EnemySummonSpot : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// This field is readonly with no initializer, so it stays 0f and the first tick already
        /// passes the wait check.
        /// </summary>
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
                    ValdaRix.Battle.BattleManager.Shared.RegistEnemy((ValdaRix.Battle.Enemy)ValdaRix.Battle.BattleManager.Shared.CreateEnemy(this._summonEnemyID, this.transform.position, true));
                    ValdaRix.Battle.BattleManager.Shared.CreateEffect("VFX_Boss_Summon_Ro", this.transform.localPosition, UnityEngine.Vector3.zero);
                    UnityEngine.Object.Destroy(this.gameObject);
                }
            }
            ;
            // The stop action also summons and plays the effect, but creates the effect before the
            // enemy, the reverse of the tick path.
            igtManager.StopAction = () => 
            {
                ValdaRix.Battle.BattleManager.Shared.CreateEffect("VFX_Boss_Summon_Ro", this.transform.localPosition, UnityEngine.Vector3.zero);
                ValdaRix.Battle.BattleManager.Shared.RegistEnemy((ValdaRix.Battle.Enemy)ValdaRix.Battle.BattleManager.Shared.CreateEnemy(this._summonEnemyID, this.transform.position, true));
            }
            ;
        }
    }
}
