/*
 * Handles the bottom menu bar. Its buttons ask OutgameUIMain to open a page or close them all, and
 * OutgameUIMain calls back into OpenMenu and CloseAllMenus to update the bar. While a page is
 * open, that page's own button is disabled and the close button is shown, tinted and moved to the
 * given x.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ValdaRix.Battle;

using static ValdaRix.Environment.Constant;
using static ValdaRix.SoundManager;

namespace ValdaRix.UI
{
	public class OutgameUI_Menus : OutgameUI_Menus_Base
	{
		#region Serialize Fields

		#endregion Serialize Fields
		#region Properties
		/// <summary>
		/// Reads false once the close button is destroyed, so the getter does not touch a destroyed
		/// object's gameObject.
		/// </summary>
		public bool Visible_XButton
		{
			get
			{
				return !BTN_X.IsDestroyed() && BTN_X.gameObject.activeSelf;
			}
			set
			{
				BTN_X.gameObject.SetActive(value);
			}
		}
		#endregion Properties
		#region Private Methods

		#endregion Private Methods
		#region Public Methods
		public void Init()
		{

		}
		/// <summary>
		/// Page buttons play a click sound after opening their page; the close button closes
		/// without a sound.
		/// </summary>
		public override void OnButtonEvent(Button button)
		{
			if (BTN_Upgrades == button)
			{
				var main = BattleManager.Shared.OutgameUIMain;
				main.OpenMenu(E_MenuType.Upgrade);
				SFXPlay(E_IngameSound.PopupButton1.ToString());
			}
			else if (BTN_Weapons == button)
			{
				var main = BattleManager.Shared.OutgameUIMain;
				main.OpenMenu(E_MenuType.Weapon);
				SFXPlay(E_IngameSound.PopupButton1.ToString());

			}
			else if (BTN_Summons == button)
			{
				var main = BattleManager.Shared.OutgameUIMain;
				main.OpenMenu(E_MenuType.Summon);
				SFXPlay(E_IngameSound.PopupButton1.ToString());

			}
			else if (BTN_X == button)
			{
				var main = BattleManager.Shared.OutgameUIMain;
				main.CloseAllMenus();
			}
		}
		#endregion Public Methods
		public void OpenMenu(E_MenuType menuType, float closeBtnPos_X)
		{
			// All three page buttons are re-enabled first so that only the newly selected one ends
			// up disabled. A type outside the three leaves all of them enabled.
			BTN_X.gameObject.SetActive(true);

			BTN_Upgrades.interactable = true;
			BTN_Weapons.interactable = true;
			BTN_Summons.interactable = true;

			switch (menuType)
			{
				case E_MenuType.Upgrade:
					BTN_Upgrades.interactable = false;
					break;
				case E_MenuType.Weapon:
					BTN_Weapons.interactable = false;
					break;
				case E_MenuType.Summon:
					BTN_Summons.interactable = false;
					break;
			}

			UnityEngine.Color closeBtnColor = Color.white;
			ColorUtility.TryParseHtmlString("#ff4034", out closeBtnColor);

			BTN_X.image.color = closeBtnColor;
			RectTransform rt_X = BTN_X.GetComponent<RectTransform>();
			// Only the x of the anchored position moves; y is kept.
			rt_X.anchoredPosition = new Vector2(closeBtnPos_X, rt_X.anchoredPosition.y);
		}
		public void CloseAllMenus()
		{
			BTN_X.gameObject.SetActive(false);

			BTN_Upgrades.interactable = true;
			BTN_Weapons.interactable = true;
			BTN_Summons.interactable = true;
		}
	}
}
