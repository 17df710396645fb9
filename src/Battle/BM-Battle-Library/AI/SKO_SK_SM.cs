using UnityEngine;

namespace ValdaRix.Battle
{
	public partial class SKO_SK_SM: BattleSkillObject
	{
	}
}
