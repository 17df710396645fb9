/*
 * Holds inspector-set fields for a target camera, a Z start offset, an interval and an index; its
 * Update has an empty body, so it does no per-frame work.
 */
using UnityEngine;

namespace ValdaRix.Battle
{
    public class BattleObjectScroller : MonoBehaviour
    {
        [SerializeField] private Camera _targetCam;
        [SerializeField] private int _startOffsetZ;
        [SerializeField] private float _scrollInterval;
        [SerializeField] private int _curScrollIndex;

        void Update()
        {
            
        }
    }
}
