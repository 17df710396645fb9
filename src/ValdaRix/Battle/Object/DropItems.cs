/*
 * Two concrete drop items. Each stores its reward in Init before starting the shared Drop, and
 * pays it to UserData in its GiveReward override.
 */
using System.Numerics;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
	public class DropItem_Gold : BattleDropItem
	{
		private BigInteger _rewardAmount;

		public void Init(BigInteger rewardAmount, UnityEngine.Vector3 startPos)
		{
			_rewardAmount = rewardAmount;
			Drop(startPos);
		}

		protected override void GiveReward() => UserData.AddGold(_rewardAmount);
	}

	public class DropItem_Weapon : BattleDropItem
	{
		private string _weaponKey;

		public void Init(string weaponKey, UnityEngine.Vector3 startPos)
		{
			_weaponKey = weaponKey;
			Drop(startPos);
		}

		protected override void GiveReward() => UserData.AddWeaponCard(_weaponKey);
	}
}
