/*
 * A dropped item attaches to the battle item layer and registers with the battle manager, then is
 * eaten after one second or when disabled, giving its reward once.
 */
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle{
	public class BattleDropItem : BattleObject{
		public int Hash => GetHashCode();
		/// <summary>
		/// Starts true, so disabling an item that was never dropped gives no reward.
		/// </summary>
		private bool _eaten = true;

		//떨어뜨리고 잠시 뒤 먹는다
		protected void Drop(Vector3 startPos)
		{
			_eaten = false;
			transform.SetParent(BattleManager.Shared.T_ItemLayer, false);
			transform.position = startPos;
			BattleManager.Shared.RegistDropItem(this);
			BattleManager.WaitAndAction(1.0f, Eat);
		}

		public void Eat()
		{
			if (_eaten)
				return;
			_eaten = true;
			GiveReward();
			BattleManager.Shared.UnregistDropItem(this);
			Destroy(gameObject);
		}

		protected virtual void GiveReward() { }

		private void OnDisable() => Eat();
	}
}
