/*
 * Drives the battle upgrade panel. It holds the elixir count, shows the current unit level and its
 * merge cost, and spends elixir to level units up through BattleController. Three anchors switch
 * between the top button row and the summon or upgrade content. Init must run first so the summon
 * buttons load their costs, the labels fill in and level changes refresh the panel. While the
 * level-up button is held, Update repeats LevelUp on a timer until elixir runs short or the button
 * is released.
 */
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.Misc;
using UnityEngine;
using TMPro;

namespace ValdaRix.UI
{
    public class BattleUI_Upgrade : MonoBehaviour
    {
        [SerializeField] private GameObject _anchor_Buttons;
        [SerializeField] private GameObject _anchor_Contents_Summon;
        [SerializeField] private GameObject _anchor_Contents_Upgrade;

        private const float _autoLevelUpWaitingTime = 0.2f;
        [SerializeField] private bool _isPressingLvupBtn;
        [SerializeField] private TextMeshProUGUI _TMP_CurLevel;

        [SerializeField] private TextMeshProUGUI _TMP_CostAmount;
        [SerializeField] private Animator _AMT_BtnBoing;

        protected int ANIM_HASH_PRESSED = Animator.StringToHash("pressed");

        [Header("# BattleStage")] 
        [SerializeField] private int _curElixir;
        [SerializeField] private TextMeshProUGUI _TMP_CurElixir;

        [SerializeField] private System.Collections.Generic.List<BTN_SummonSummon> _BTN_Summons;

        /// <summary>
        /// Counts down to the next automatic level-up while the button is held. It starts at zero,
        /// so the first held frame levels up at once.
        /// </summary>
        private float levelUpWaitTimer;
        private float levelUpIntervalTime;
        private float _pressingBtnTimer;

        public GameObject Anchor_Buttons => _anchor_Buttons;
        public GameObject Anchor_Contents_Summon => _anchor_Contents_Summon;
        public GameObject Anchor_Contents_Upgrade => _anchor_Contents_Upgrade;

        public int CurLevel
        {
            set
            {
                _TMP_CurLevel.text = Lr.GetLv(value);

                // The cost shown is for the level just set. The bounce animator runs only while
                // elixir covers that cost: 30 elixir against a cost of 20 enables it, and 10
                // disables it.
                int curCost = DataEntity.GameConfig.GetMergeCost(value);
                _TMP_CostAmount.text = curCost.ToString();

                if (_curElixir >= curCost)
                {

                    _AMT_BtnBoing.enabled = true;
                }
                else
                {
                    _AMT_BtnBoing.enabled = false;
                }

                // Re-running the elixir setter re-checks the elixir colour against the new cost.
                CurElixir = _curElixir;
            }
        }

        public int CurElixir
        {
            get { return _curElixir; }
            set
            {
                _curElixir = value;
                
                // The text is white when elixir covers the merge cost at BattleController's
                // current level and uses the highlight colour otherwise. This reads the controller
                // directly, not the level passed to CurLevel.
                _TMP_CurElixir.color = _curElixir >= DataEntity.GameConfig.GetMergeCost(BattleController.CurUnitLevel) ? Color.white : new Color32(255,0,114,255);
                
                _TMP_CurElixir.text = _curElixir.ToString();
            }
        }

        public bool Visible
        {
            get { return gameObject.activeInHierarchy; }
            set { gameObject.SetActive(value); }
        }

        public bool VisibleButtons
        {
            get { return Anchor_Buttons.activeInHierarchy; }
            set { Anchor_Buttons.SetActive(value); }
        }

        public bool VisibleContents_Summon
        {
            get { return Anchor_Contents_Summon.activeInHierarchy; }
            set { Anchor_Contents_Summon.SetActive(value); }
        }

        public bool VisibleContents_Upgrade
        {
            get { return Anchor_Contents_Upgrade.activeInHierarchy; }
            set { Anchor_Contents_Upgrade.SetActive(value); }
        }

        public void Init()
        {
            ResetToTopMenuBtn();

            _BTN_Summons.ForEach(btn => btn.Init());
            CurElixir = _curElixir;
            CurLevel = BattleController.CurUnitLevel;
            // From here on, every level change that UserData reports refreshes the level label,
            // the cost and the animator.
            UserData.OnChangedLevelEvent.AddListener(level => CurLevel = level);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void ResetToTopMenuBtn()
        {
            VisibleContents_Summon = false;
            VisibleContents_Upgrade = false;
            VisibleButtons = true;
        }

        public void ShowContents_Upgrade()
        {
            VisibleContents_Summon = false;
            VisibleContents_Upgrade = true;
            VisibleButtons = false;
        }

        public void ShowContents_Summon()
        {
            VisibleContents_Summon = true;
            VisibleContents_Upgrade = false;
            VisibleButtons = false;
        }

        private void Update()
        {
            if (_isPressingLvupBtn)
            {
                // Holding continues only while elixir covers the cost. Once it does not, the hold
                // flag clears and the player must press again.
                if (DataEntity.GameConfig.GetMergeCost(BattleController.CurUnitLevel) <= CurElixir)
                {
                    levelUpWaitTimer -= Time.deltaTime;

                    if (levelUpWaitTimer <= 0)
                    {
                        LevelUp();

                        // Adding the wait, rather than setting it, carries the overshoot forward.
                        // With a 0.2 s wait and 0.05 s frames, the timer goes from -0.05 to 0.15
                        // and fires again three frames later.
                        levelUpWaitTimer += DataEntity.GameConfig.AutoLevelUpWaitingTime;
                    }
                }
                else
                {
                    _isPressingLvupBtn = false;
                }
            }
        }

        public void LevelUp()
        {
            int curCost = DataEntity.GameConfig.GetMergeCost(BattleController.CurUnitLevel);

            if(curCost <= CurElixir)
            {
                // Elixir is paid before the level rises. CurLevel is then set from the
                // controller's new level so the label, cost and colours match.
                CurElixir -= curCost;

                BattleController.LevelUp();

                CurLevel = BattleController.CurUnitLevel;
            }
            else
            {
                // Ends any held automatic level-up when elixir falls short.
                ReleseLevelUpBtn();
            }
        }

        public void PressingLevelUpBtn()
        {
            _isPressingLvupBtn = true;
        }

        public void ReleseLevelUpBtn()
        {
            _isPressingLvupBtn = false;
        }

        public bool UseElixir(int amount)
        {
            // Returns false and leaves elixir unchanged when the amount is more than is held. An
            // equal amount is allowed and leaves zero.
            if(CurElixir >= amount)
            {
                CurElixir -= amount;

                return true;
            }
            else
            {
                return false;
            }
        }

        public void AcquireElixir(int amount)
        {
            // Goes through the CurElixir setter, so the text and colour refresh.
            CurElixir += amount;
        }
    }
}
