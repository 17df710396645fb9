using UnityEngine;

namespace ValdaRix.UI
{
    // A damage number shown over a hit unit (BattleDmgFontPool).
    public class BattleDmgFont : MonoBehaviour
    {
    }

    // A unit's HP bar (BattleHpBarPool).
    public class BattleHpBar : MonoBehaviour
    {
    }
}
