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
        }


        void OnDisable()
        {
        }

        void Update()
        {
        }

        public void PressingLevelUpBtn()
        {
        }

        public void ReleseLevelUpBtn()
        {
        }

        public void UpdateCostAvailable(BigInteger curGold)
        {
        }

        public override void OnButtonEvent(Button button)
        {
        }

        public void LevelUp(bool showErrorToastPopup)
        {
        }

        public void UpdateInfo()
        {
        }
    }
}
