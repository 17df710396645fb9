/*
 * An empty Unity component that adds no fields or behaviour.
 */
using UnityEngine;

namespace ValdaRix.Battle {
	public class BattleWagon : MonoBehaviour{
	}
}
