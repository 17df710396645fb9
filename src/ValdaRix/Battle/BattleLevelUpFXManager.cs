/*
 * Replays an assigned effect object by switching it off, then on again.
 */
using UnityEngine;

namespace ValdaRix.Battle {
	public class BattleLevelUpFXManager : MonoBehaviour {
		[SerializeField] private GameObject _fx;

		public void StartFX()
		{
			_fx.SetActive(false);
			_fx.SetActive(true);
		}
	}
}
