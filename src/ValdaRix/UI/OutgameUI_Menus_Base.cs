/*
 * Declares the menu bar buttons assigned in the inspector: upgrade, weapon, summon, dungeon, shop
 * and close. OutgameUI_Menus handles the three page buttons and the close button.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class OutgameUI_Menus_Base : UIBase
	{
		#region Serialize Fields

		[SerializeField]
		protected Button BTN_Upgrades;
		[SerializeField]
		protected Button BTN_Weapons;
		[SerializeField]
		protected Button BTN_Summons;
		[SerializeField]
		protected Button BTN_Dungeons;
		[SerializeField]
		protected Button BTN_Shop;

		[SerializeField]
		protected Button BTN_X;

		#endregion Serialize Fields
		#region Constructor & Destructor

		#endregion Constructor & Destructor
	}
}
