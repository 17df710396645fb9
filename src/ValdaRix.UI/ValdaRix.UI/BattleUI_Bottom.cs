using TMPro;
using Doozy.Runtime.UIManager.Containers;
using Lanlezo.UIv2;
using Lanlezo.Util;
using Lanlezo.Utilities;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector;
using ValdaRix;
using ValdaRix.Character;
using CoreGame;
using ValdaRix.Battle;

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
				return null;
			}
		}

		public BattleUI_ExpGuage ExpGuage
		{
			get
			{
				return null;
			}
		}

		public BattleUI_SwapWeapon SwapWeaponUI
		{
			get
			{
				return null;
			}
		}

		public BattleUI_Upgrade UpgradeUI
		{
			get
			{
				return null;
			}
		}

		public bool VisibleAutoBtn
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool VisibleSwapBtn
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool VisibleAutoHighlight
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public bool VisibleSkillContainer
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public void Init()
		{
		}

		public override void OnButtonEvent(Button button)
		{
		}
	}

}
