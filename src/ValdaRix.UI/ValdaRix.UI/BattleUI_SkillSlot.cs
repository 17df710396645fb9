using ValdaRix.Character;
using ValdaRix.Player;
using Lanlezo.Util;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ValdaRix.UI
{
	public class BattleUI_SkillSlot : MonoBehaviour
	{
		private void Start()
		{
		}

		private void Update()
		{
		}
	}

}
