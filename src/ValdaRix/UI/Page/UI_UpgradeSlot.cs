/*
 * Drives one stat upgrade slot, chosen by its serialized category. It shows the level, the current
 * stat value and the gold cost, and on every gold change it tints the cost by whether the player
 * can afford it. It levels up once per tap, or repeatedly while the button is held. OnEnable
 * subscribes to gold changes and refreshes the slot, and OnDisable unsubscribes and ends any hold.
 * PressingLevelUpBtn starts a hold, and Update turns it into one LevelUp every half second for as
 * long as gold suffices.
 */
using ValdaRix.Common;
using System.Numerics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class UI_UpgradeSlot : UI_UpgradeSlot_Base
    {
        [SerializeField]
        private E_UpgradeCategory _upgCate;

        // === 빠른 레벨업 관련 ===
        const float _autoLevelUpWaitingTime = 0.5f;

        [SerializeField]
        bool _isPressingLvupBtn;

        float levelUpWaitTimer;
        float levelUpIntervalTime;

        float _pressingBtnTimer;

        bool isSpeedLevelupEnabled;

        void Start()
        {
        }

        void OnEnable()
        {
            UserData.OnChangedGoldEvent.AddListener(UpdateCostAvailable);
            UpdateInfo();
        }


        void OnDisable()
        {
            UserData.OnChangedGoldEvent.RemoveListener(UpdateCostAvailable);
            ReleseLevelUpBtn();
        }

        void Update()
        {
            if (_isPressingLvupBtn)
            {
                if (UserData.CheckGoldEnough(UserData.GetUpgradeCost(_upgCate)))
                {
                    levelUpWaitTimer -= Time.deltaTime;

                    if (levelUpWaitTimer <= 0)
                    {
                        // Auto-repeat passes false, so failed upgrades during a hold show no error
                        // toast.
                        LevelUp(false);

                        // Adds rather than resets, so overshoot carries over: a timer at -0.1
                        // becomes 0.4, which keeps the rhythm at 0.5 s.
                        levelUpWaitTimer += _autoLevelUpWaitingTime;
                    }
                }
                else
                {
                    // Ends the hold once gold runs short.
                    _isPressingLvupBtn = false;
                }
            }
        }

        public void PressingLevelUpBtn()
        {
            _isPressingLvupBtn = true;
            // The first repeat waits a full 0.5 s, so the tap itself is handled by OnButtonEvent.
            levelUpWaitTimer = _autoLevelUpWaitingTime;
        }

        public void ReleseLevelUpBtn()
        {
            _isPressingLvupBtn = false;
        }

        public void UpdateCostAvailable(BigInteger curGold)
        {
            TMP_CostAmount.color = curGold >= UserData.GetUpgradeCost(_upgCate) ? Color.white : (Color)new Color32(255, 0, 114, 255);
        }

        public override void OnButtonEvent(Button button)
        {
            if (button == BTN_Upgrade)
            {
                LevelUp(true);
            }
        }

        public void LevelUp(bool showErrorToastPopup)
        {
            if (UserData.TryUpgradeStat(_upgCate, showErrorToastPopup))
            {
                UpdateInfo();
            }
            else
            {
                // A failed upgrade also ends any active hold.
                ReleseLevelUpBtn();
            }
        }

        public void UpdateInfo()
        {
            var stat = UserData.GetPlayerStat();
            float[] effects = { stat.Attack, stat.Defense, stat.HpMax, stat.CriticalChance, stat.DodgeRate, stat.CriticalDamage };

            TMP_CurLevel.text = "Lv." + UserData.Upgrade.GetLevel(_upgCate);
            // Indexes by the category's numeric value, so the enum order must match this array,
            // and values outside 0 to 5 throw.
            TMP_Effect.text = effects[(int)_upgCate].ToString();
            TMP_CostAmount.text = UserData.GetUpgradeCost(_upgCate).ToString();
            UpdateCostAvailable(UserData.Currency.Gold);
        }
    }
}
