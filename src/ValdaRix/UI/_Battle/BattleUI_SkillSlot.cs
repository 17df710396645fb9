/*
 * A component whose Start and Update callbacks are empty, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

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
