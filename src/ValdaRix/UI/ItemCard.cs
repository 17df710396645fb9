/*
 * Fills an item card from an item type, id and amount, then sends clicks on the card to the
 * matching detail popup. SetInfo and SetEmptyInfo both reactivate the card and hide both part
 * panels. They then fill the shared frame, icon and amount through SetUIData and show only the
 * part panel the type needs, weapon or summon. OnButtonEvent later reads the type and id stored by
 * SetInfo to pick a popup.
 */
using System;
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.Environment;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static ValdaRix.Environment.Constant;

namespace ValdaRix.UI
{
	public class ItemCard : ItemCard_Base
	{
		#region Serialize Fields

		[SerializeField]
		protected Button _BTN_ItemCard;

		[SerializeField]
		private ItemCardParts _weaponParts;

		[SerializeField]
		private ItemCardParts _summonParts;

		/// <summary>
		/// Type and id from the last SetInfo call. SetEmptyInfo leaves them unchanged, so a click
		/// after it still uses the earlier values.
		/// </summary>
		[Header("[ Data ]")]
		[SerializeField]
		protected E_ItemType _itemType;
		[SerializeField]
		protected string _id;

		#endregion Serialize Fields
		#region Properties

		public Button BTN_ItemCard
		{
			get
			{
				return _BTN_ItemCard;
			}
			set
			{
				_BTN_ItemCard = value;
			}
		}
		public E_ItemType ItemType => _itemType;
		public string Id => _id;


		#endregion Properties
		#region Private Methods

		#endregion Private Methods
		#region Public Methods
		/// <summary>
		/// Weapons take their rarity and icon from LocalDataManager by id. Gold, gem and summon use
		/// Normal rarity, and summon passes an empty icon path. A type outside the four cases only
		/// gets the reset and the stored type and id.
		/// </summary>
		public virtual void SetInfo(E_ItemType type, string id, int amount)
		{
			gameObject.SetActive(true);
			BTN_ItemCard.interactable = true;
			_weaponParts.gameObject.SetActive(false);
			_summonParts.gameObject.SetActive(false);

			_itemType = type;
			_id = id;

			switch (type)
			{
				case E_ItemType.Gold:
					{
						SetUIData(E_Rarity.Normal, Config.TexName_Gold, amount.ToString());
					}
					break;
				case E_ItemType.Gem:
					{
						SetUIData(E_Rarity.Normal, Config.TexName_Gem, amount.ToString());
					}
					break;
				case E_ItemType.Weapon:
					{
						var weapon = LocalDataManager.GetWeaponInfo(_id);
						SetUIData((E_Rarity)weapon.Rarity, weapon.IconPath, amount.ToString());
						_weaponParts.SetInfo(E_ItemType.Weapon, _id, amount);
						_weaponParts.gameObject.SetActive(true);
					}
					break;
				case E_ItemType.Summon:
					{
						SetUIData(E_Rarity.Normal, "", amount.ToString());
						_summonParts.SetInfo(E_ItemType.Summon, _id, amount);
						_summonParts.gameObject.SetActive(true);
					}
					break;
			}

			GO_Equipping.gameObject.SetActive(false);

		}

		/// <summary>
		/// The rarity color string is parsed into the frame tint. The icon changes only when a
		/// Texture2D loads from Resources at imgHref; otherwise the previous sprite stays. A new
		/// sprite covers the whole texture and has a centered pivot.
		/// </summary>
		protected void SetUIData(E_Rarity rarity, string imgHref, string amountText)
		{
			Color bg;
			ColorUtility.TryParseHtmlString(Config.GetRarityColor(rarity), out bg);

			IMG_Frame.color = bg;

			IMG_Face.gameObject.SetActive(true);
			Texture2D tex = Resources.Load(imgHref, typeof(Texture2D)) as Texture2D;
			if (tex != null)
				IMG_Face.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			TMP_Amount.text = amountText;
		}

		/// <summary>
		/// Shows a placeholder card. Gold and gem show the player's current balance cast to int.
		/// Weapon and summon show an empty amount, with their part panel reset to level one.
		/// </summary>
		public virtual void SetEmptyInfo(E_ItemType type)
		{
			gameObject.SetActive(true);
			_weaponParts.gameObject.SetActive(false);
			_summonParts.gameObject.SetActive(false);

			switch (type)
			{
				case E_ItemType.Gold:
					SetUIData(E_Rarity.Normal, "", "" + (int)UserData.Currency.Gold);
					break;
				case E_ItemType.Gem:
					SetUIData(E_Rarity.Normal, "", "" + (int)UserData.Currency.Gem);
					break;
				case E_ItemType.Weapon:
					SetUIData(E_Rarity.Normal, "", "");
					_weaponParts.SetEmptyInfo();
					_weaponParts.gameObject.SetActive(true);
					break;
				case E_ItemType.Summon:
					SetUIData(E_Rarity.Normal, "", "");
					_summonParts.SetEmptyInfo();
					_summonParts.gameObject.SetActive(true);
					break;
			}

			BTN_ItemCard.interactable = true;
			GO_Equipping.gameObject.SetActive(false);
		}
		#endregion Public Methods
		/// <summary>
		/// Reacts only to this card's own button. Gold and gem both open the item view of the
		/// weapon detail popup.
		/// </summary>
		public override void OnButtonEvent(Button button)
		{
			if (_BTN_ItemCard == button)
			{
				var outgameUI = BattleManager.Shared.OutgameUIMain;

				switch (ItemType)
				{
					case E_ItemType.Gold:
						outgameUI.WeaponDetailPopup.OpenItem(Id);
						break;
					case E_ItemType.Gem:
						outgameUI.WeaponDetailPopup.OpenItem(Id);
						break;
					case E_ItemType.Weapon:
						outgameUI.WeaponDetailPopup.OpenWeapon(Id);
						break;
					case E_ItemType.Summon:
						outgameUI.SummonDetailPopup.OpenSummon(Id);
						break;
				}
			}
		}
	}
}
