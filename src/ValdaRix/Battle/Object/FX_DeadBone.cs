/*
 * Drops an experience bone where an enemy died and later sends it toward the player. As
 * Enemy.DeadProc uses it, StartDrop runs right after instantiation: it stores the reward, parks
 * the bone on the item layer and arms a random countdown. Unity then calls Start before the first
 * frame update, which moves the bone to the player's position on the bullet layer, freezes its
 * rigidbody and starts the host effect. When the countdown ends, the body is unfrozen and
 * StartEatToPlayer starts the pull coroutine.
 */
namespace ValdaRix.Battle
{
    public partial class FX_DeadBone : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField]
        public ValdaRix.Battle.Effect HostFX;
        [UnityEngine.SerializeField]
        public UnityEngine.Rigidbody Rigid;
        
        /// <summary>
        /// Set by StartDrop and read in Start for the tutorial experience, so StartDrop must be
        /// called before Start runs.
        /// </summary>
        private System.Numerics.BigInteger _rewardEXP;
        private float _timer;
        private float _eatTimer;
        private void Start()
        {
            this.transform.localEulerAngles = new UnityEngine.Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f));
            this.transform.localPosition = ValdaRix.Battle.STATIC.TransVector3_XY_To_Isometry(this.transform.localPosition);
            this.Rigid.constraints = UnityEngine.RigidbodyConstraints.FreezeAll;
            this.transform.SetParent(ValdaRix.Battle.BattleManager.Shared.T_BulletLayer);
            this.transform.localPosition = ValdaRix.Battle.BattleManager.Shared.Player.transform.localPosition;
            this.transform.localScale = 0.01f * (UnityEngine.Vector3.one);
            this.transform.localRotation = UnityEngine.Quaternion.identity;
            this.HostFX.StartEffect();
            if(ValdaRix.Battle.BattleManager.IsTutorial)
            {
                ValdaRix.Battle.TutorialManager.AddExp(this._rewardEXP);
            }
            
            UnityEngine.Object.Destroy(this.gameObject, 90f);
        }
        public void StartDrop(System.Numerics.BigInteger rewardEXP)
        {
            this._rewardEXP = rewardEXP;
            this.transform.SetParent(ValdaRix.Battle.BattleManager.Shared.T_ItemLayer);
            // Delay before the bone heads for the player, anywhere from 0 to 25 seconds.
            this._timer = UnityEngine.Random.Range(0f, 25f);
            var igtManager = ValdaRix.Battle.STATIC.IGT_Manager.StartIGT_Manager(this.gameObject, 90f);
            igtManager.Update = () => 
            {
                this._timer -= UnityEngine.Time.deltaTime;
                if(this._timer <= 0f)
                {
                    // Releases the FreezeAll constraint that Start applied.
                    this.Rigid.constraints = UnityEngine.RigidbodyConstraints.None;
                    this.StartEatToPlayer();
                }
                
            };
            igtManager.StopAction = null;
        }
        public void StartEatToPlayer()
        {
            // Removes the second child, so the bone needs at least two children or GetChild
            // throws.
            UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(1).gameObject);
            // Kinematic, so forces and gravity no longer move the body.
            this.Rigid.isKinematic = true;
            this.StartCoroutine(this.CO_EatToPlayer());
        }
        public void WaitAndStartEatToPlayer()
        {
            this.StartCoroutine(this.CO_WaitAndEatToPlayer());
        }
    }
}
