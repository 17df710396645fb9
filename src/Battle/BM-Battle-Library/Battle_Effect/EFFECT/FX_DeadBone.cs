using UnityEngine;

namespace ValdaRix.Battle
{
	public partial class FX_DeadBone : MonoBehaviour
	{
	}
}
