using UnityEngine;

namespace ValdaRix.UI
{
	// 무기 교체 UI (하단 BTN_SwapWeapon 이 교체를 실행한다)
	public class BattleUI_SwapWeapon : MonoBehaviour
	{
	}
}
