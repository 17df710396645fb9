/*
 * Base for card part panels that are filled by id or reset to empty.
 */
using ValdaRix.Common;

namespace ValdaRix.UI
{
	public abstract class ItemCardParts : BehaviourBase
	{
		public abstract void SetEmptyInfo();
		public abstract void SetInfo(E_ItemType type, string id, int amount);
	}
}
