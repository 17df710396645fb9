/*
 * Runs the battle screen's bottom bar: it exposes the inspector-assigned skill container, exp
 * gauge, swap and upgrade panels, shows the level with its merge cost, and turns button clicks
 * into battle actions. Init starts the child panels, matches the auto highlight to
 * BattleManager.Shared.IsAuto and subscribes UpdateLevelUI to level changes. OnButtonEvent
 * compares the clicked button with the four buttons declared in the base class and handles the
 * matching one; any other button is ignored.
 */
using TMPro;
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix;
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.Misc;

namespace ValdaRix.UI
{
	public class BattleUI_Bottom : BattleUI_Bottom_Base
	{
		[SerializeField]
		private BattleUI_WeapSkillContainer _weapSkillContainer;

		[SerializeField]
		private BattleUI_ExpGuage _expGuage;

		[SerializeField]
		private BattleUI_SwapWeapon _swapWeaponUI;

		[SerializeField]
		private BattleUI_Upgrade _upgradeUI;

		protected int ANIM_HASH_SHOW;

		protected int ANIM_HASH_HIDE;

		public BattleUI_WeapSkillContainer WeapSkillContainer
		{
			get
			{
				return _weapSkillContainer;
			}
		}

		public BattleUI_ExpGuage ExpGuage
		{
			get
			{
				return _expGuage;
			}
		}

		public BattleUI_SwapWeapon SwapWeaponUI
		{
			get
			{
				return _swapWeaponUI;
			}
		}

		public BattleUI_Upgrade UpgradeUI
		{
			get
			{
				return _upgradeUI;
			}
		}

		/// <summary>
		/// Visibility is the button GameObject's own active flag, so hiding it also stops the
		/// button from receiving clicks.
		/// </summary>
		public bool VisibleAutoBtn
		{
			get
			{
				return BTN_Auto.gameObject.activeSelf;
			}
			set
			{
				BTN_Auto.gameObject.SetActive(value);
			}
		}

		public bool VisibleSwapBtn
		{
			get
			{
				return BTN_SwapWeapon.gameObject.activeSelf;
			}
			set
			{
				BTN_SwapWeapon.gameObject.SetActive(value);
			}
		}

		/// <summary>
		/// Only this image shows that auto mode is on; Init and the Auto button keep it matched to
		/// BattleManager.IsAuto.
		/// </summary>
		public bool VisibleAutoHighlight
		{
			get
			{
				return IMG_AutoEnable.gameObject.activeSelf;
			}
			set
			{
				IMG_AutoEnable.gameObject.SetActive(value);
			}
		}

		public bool VisibleSkillContainer
		{
			get
			{
				return _weapSkillContainer.gameObject.activeSelf;
			}
			set
			{
				_weapSkillContainer.gameObject.SetActive(value);
			}
		}

		public void Init()
		{
			_weapSkillContainer.Init();
			_expGuage.Init();
			_upgradeUI.Init();
			VisibleAutoHighlight = BattleManager.Shared.IsAuto;
			// Draws the current level once here; after that, only the level-changed event updates
			// it.
			UpdateLevelUI(BattleController.CurUnitLevel);
			UserData.OnChangedLevelEvent.AddListener(UpdateLevelUI);
		}

		// 레벨과 다음 레벨업 비용 (BattleUI_Upgrade 와 같은 값)
		private void UpdateLevelUI(int level)
		{
			TMP_Level.text = Lr.GetLv(level);
			TMP_CostAmount.text = DataEntity.GameConfig.GetMergeCost(level).ToString();
		}

		public override void OnButtonEvent(Button button)
		{
			var battleManager = BattleManager.Shared;

			if (button == BTN_Auto)
			{
				battleManager.IsAuto = !battleManager.IsAuto;
				// IsAuto is read back after the toggle, so the highlight shows the value the
				// manager now holds.
				VisibleAutoHighlight = battleManager.IsAuto;
			}
			else if (button == BTN_SwapWeapon)
			{
				battleManager.Player.SwapToNextWeapon();
				// This must follow the swap, because CurWeapon is still the old weapon until
				// SwapToNextWeapon runs.
				_weapSkillContainer.SetUpSkills(battleManager.Player.CurWeapon);
			}
			else if (button == BTN_SummonButton)
			{
				var summonProp = battleManager.BattleUIMain.SummonInBattleUIProp;
				// The optional hook runs before the summon prop's own click handler, and a null
				// hook is skipped.
				summonProp.ActionWhenClicked_SummonBtn?.Invoke(button);
				summonProp.OnClick_SummonBtn();
			}
			else if (button == BTN_Upgrade)
			{
				_upgradeUI.ShowContents_Upgrade();
			}
		}
	}

}
