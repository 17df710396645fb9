using UnityEngine;

namespace ValdaRix.UI
{
    // 피격 유닛 위에 뜨는 데미지 숫자
    public class BattleDmgFont : MonoBehaviour
    {
    }

    // 유닛 HP 바
    public class BattleHpBar : MonoBehaviour
    {
    }
}
