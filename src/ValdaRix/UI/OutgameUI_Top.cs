/*
 * Drives the top bar. It shows the gold and gem balances and keeps them current through UserData
 * change events. It also pushes the settings popup onto the popup stack when the settings button
 * is pressed.
 */
using System;
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.UserCurrency;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static ValdaRix.Environment.Constant;

namespace ValdaRix.UI
{
	public class OutgameUI_Top : OutgameUI_Top_Base
	{
		#region Serialize Fields

		[SerializeField]
		private CoinHUD _goldHud;

		[SerializeField]
		private GemHUD _gemHud;

		#endregion Serialize Fields
		#region Properties

		public CoinHUD GoldHud => _goldHud;
		public GemHUD GemHud => _gemHud;

		#endregion Properties
		#region Private Methods

		#endregion Private Methods
		#region Public Methods
		public void Init()
		{
			// Each Init call shows the current values and then adds another pair of listeners.
			_goldHud.SetValue(UserData.Currency.Gold);
			_gemHud.SetValue(UserData.Currency.Gem);
			UserData.OnChangedGoldEvent.AddListener(_goldHud.SetValue);
			UserData.OnChangedGemEvent.AddListener(_gemHud.SetValue);
		}
		public override void OnButtonEvent(Button button)
		{
			if (BTN_Settings == button)
			{
				var main = BattleManager.Shared.OutgameUIMain;
				main.PopupStack.Push(E_PopupName.SettingsPopup.ToString());
			}
		}
		#endregion Public Methods
	}
}
