using UnityEngine;
using ValdaRix.Data;

namespace ValdaRix.Battle{
	public class BattleDropItem : BattleObject{
	}
}
