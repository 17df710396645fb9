/*
 * Declares the top bar's settings button, assigned in the inspector and handled by OutgameUI_Top.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class OutgameUI_Top_Base : UIBase
	{
		#region Serialize Fields

		[SerializeField]
		protected Button BTN_Settings;

		#endregion Serialize Fields
		#region Constructor & Destructor

		#endregion Constructor & Destructor
	}
}
