/*
 * Holds the inspector-assigned visuals that item cards share: an equipping marker, frame and face
 * images, and amount and equipping texts. Subclasses such as ItemCard fill them in.
 */
using Lanlezo.UIv2;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ValdaRix.UI
{
	public class ItemCard_Base : UIBase
	{
		#region Serialize Fields

		[SerializeField]
		protected GameObject GO_Equipping;
		[SerializeField]
		protected Image IMG_Frame;
		[SerializeField]
		protected Image IMG_Face;
		[SerializeField]
		protected TextMeshProUGUI TMP_Amount;

		[SerializeField]
		protected TextMeshProUGUI TMP_Equipping;

		#endregion Serialize Fields
		#region Constructor & Destructor

		#endregion Constructor & Destructor
	}
}
