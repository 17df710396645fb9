using UnityEngine;

namespace ValdaRix.Battle
{
	public class SKO_SK_RV_1: BattleSkillObject
	{
	}
}
