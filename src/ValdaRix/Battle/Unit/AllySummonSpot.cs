/*
 * Holds a serialized summon ID and a fixed wait time for an ally summon spot.
 */
namespace ValdaRix.Battle
{
    public class AllySummonSpot : UnityEngine.MonoBehaviour
    {
        private readonly float _summonWaitTime;
        [UnityEngine.SerializeField]
        private string _summonID;
    }
}
