using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_SM: BattleSkillObject
	{
	}
}
