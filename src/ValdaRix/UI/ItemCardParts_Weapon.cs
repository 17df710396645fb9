/*
 * Shows a weapon's owned level, its progress toward the next level and whether it can level up,
 * using UserData by id. A call for any other item type leaves the panel as it was. SetEmptyInfo
 * resets the panel to level one with an empty white bar.
 */
using ValdaRix.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	public class ItemCardParts_Weapon : ItemCardParts
	{
		#region Serialize Fields

		[SerializeField]
		private TextMeshProUGUI _TMP_Level;

		[SerializeField]
		private Image _IMG_CountFill;

		[SerializeField]
		private TextMeshProUGUI _TMP_Count;

		[SerializeField]
		private GameObject _GO_LevelUp;
		#endregion Serialize Fields
		#region Properties

		public TextMeshProUGUI TMP_Level => _TMP_Level;
		public Image IMG_CountFill => _IMG_CountFill;
		public TextMeshProUGUI TMP_Count => _TMP_Count;
		public GameObject GO_LevelUp => _GO_LevelUp;

		#endregion Properties
		#region Private Methods

		#endregion Private Methods
		#region Public Methods

		public override void SetInfo(E_ItemType type, string id, int amount)
		{
			if (type != E_ItemType.Weapon)
				return;

			var userData = UserData.GetWeaponOwnInfo(id);

			_TMP_Level.text = "" + userData.Level;

			// At or above the weapon max level the bar is tinted yellow; below it the bar is
			// white.
			if (userData.Level >= Consts.WEAPON_MAX_LEVEL)
			{
				_IMG_CountFill.color = UtilHandler.HTMLToColor("ffec00");
			}
			else
			{
				_IMG_CountFill.color = UtilHandler.HTMLToColor("ffffff");
			}
			_TMP_Count.text = string.Empty;
			// Owned count divided by the required amount, with the divisor kept at 1 or more.
			// Owning 2 of 4 gives 0.5, and a required amount of 0 divides by 1 instead.
			_IMG_CountFill.fillAmount = (float)userData.Count / Mathf.Max(1, UserData.GetWeaponNextLevelUpRequireAmount(id));

			_GO_LevelUp.SetActive(UserData.CheckWeaponLevelUpAble(id));
		}

		public override void SetEmptyInfo()
		{
			_TMP_Level.text = "" + 1;
			_IMG_CountFill.color = UtilHandler.HTMLToColor("ffffff");
			_TMP_Count.text = string.Empty;
			_IMG_CountFill.fillAmount = 0f;
		}
		#endregion Public Methods
	}
}
