/*
 * Coordinates the out-of-game screen. It holds the menu bar, the top bar, three pages and two
 * detail popups, initializes them on Start, and switches which page is open. OpenMenu and
 * CloseAllMenus keep _curMenuType in step with the visible page and with the menu bar's close
 * button, where Main means no page is open. Buttons elsewhere in the UI reach these parts through
 * BattleManager.Shared.OutgameUIMain.
 */
using System;
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ValdaRix.Battle;
using static ValdaRix.Environment.Constant;

namespace ValdaRix.UI
{
	public class OutgameUIMain : MonoBehaviour
	{
		#region Serialize Fields

		[Header("[ Components ]")]

		[SerializeField]
		private OutgameUI_Menus _menu;
		[SerializeField]
		private OutgameUI_Top _top;
		[SerializeField]
		private RectTransform _rt_ToastPopupContainer;
		[SerializeField]
		private RectTransform _rt_UIPool;
		/// <summary>
		/// The page that is currently open, or Main while none is.
		/// </summary>
		[SerializeField]
		private E_MenuType _curMenuType;

		[SerializeField]
		private Page_Upgrade _page_Upgrade;
		[SerializeField]
		private Page_Weapon _page_Weapon;
		[SerializeField]
		private Page_Summon _page_Summon;

		[SerializeField]
		private SummonDetailPopup _summonDetailPopup;
		[SerializeField]
		private WeaponDetailPopup _WeaponDetailPopup;
		[SerializeField]
		private PopupStack _popupStack;

		public GameObject GO_TutoArrow_Upgrade;
		public GameObject GO_TutoArrow_Summon;

		#endregion Serialize Fields
		#region Properties

		public OutgameUI_Menus Menu => _menu;
		public OutgameUI_Top Top => _top;
		public RectTransform RT_ToastPopupContainer => _rt_ToastPopupContainer;
		public RectTransform RT_UIPool => _rt_UIPool;
		public E_MenuType CurMenuType => _curMenuType;

		public Page_Upgrade Page_Upgrade => _page_Upgrade;
		public Page_Weapon Page_Weapon => _page_Weapon;
		public Page_Summon Page_Summon => _page_Summon;

		public SummonDetailPopup SummonDetailPopup => _summonDetailPopup;
		public WeaponDetailPopup WeaponDetailPopup => _WeaponDetailPopup;
		public PopupStack PopupStack => _popupStack;

		#endregion Properties
		#region Private Methods
		private void Start()
		{
			Init();
		}
		#endregion Private Methods
		#region Public Methods
		/// <summary>
		/// Every part is initialized before CloseAllMenus, which calls into the menu bar. The
		/// tutorial state is refreshed last.
		/// </summary>
		public void Init()
		{
			Menu.Init();
			Top.Init();
			_page_Upgrade.Init();
			_page_Weapon.Init();
			_page_Summon.Init();

			_summonDetailPopup.Init();
			_WeaponDetailPopup.Init();


			CloseAllMenus();
			TutorialManager.UpdateTutorialState();
		}
		public void OpenMenu(E_MenuType menuType)
		{
			// Choosing the page that is already open closes it, so the menu buttons act as
			// toggles. Asking for Main while on Main does nothing.
			if (CurMenuType == menuType)
			{
				if(CurMenuType != E_MenuType.Main) CloseAllMenus();
				return;
			}

			CloseAllMenus();

			switch (menuType)
			{
				case E_MenuType.Upgrade:
					_page_Upgrade.SetActive(true);
					// The close button's x is the integer midpoint of two offsets, here (-500 +
					// -418) / 2 = -459. The weapon and summon cases give -393 and -329.
					Menu.OpenMenu(E_MenuType.Upgrade, (-500 + -418) / 2);
					break;
				case E_MenuType.Weapon:
					_page_Weapon.SetActive(true);
					// The weapon and summon pages are initialized again each time they open, while
					// the upgrade page is only shown.
					_page_Weapon.Init();
					Menu.OpenMenu(E_MenuType.Weapon, (-500 + -286) / 2);
					break;
				case E_MenuType.Summon:
					_page_Summon.SetActive(true);
					_page_Summon.Init();
					Menu.OpenMenu(E_MenuType.Summon, (-500 + -158) / 2);
					break;
			}

			_curMenuType = menuType;
		}
		public void CloseAllMenus()
		{
			Page_Upgrade.SetActive(false);
			Page_Summon.SetActive(false);
			Page_Weapon.SetActive(false);
			Menu.CloseAllMenus();
			_curMenuType = E_MenuType.Main;
		}

		public void UpdateArrowClicked()
		{
			TutorialManager.Clicked();
			TutorialManager.UpdateTutorialState();
		}
		#endregion Public Methods
	}
}
