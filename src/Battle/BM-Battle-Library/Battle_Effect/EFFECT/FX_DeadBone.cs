using UnityEngine;

namespace ValdaRix.Battle
{
	public class FX_DeadBone : MonoBehaviour
	{
	}
}
