/*
 * Small battle helpers for a flat map. Coordinates pass through unchanged, and map height is
 * always 0. IGT_Manager is a timer component that runs a callback every frame and removes itself
 * after its lifetime. BattleSummonAlignManager hands out slots beside the player, alternating left
 * and right.
 */
using System;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public static class STATIC
    {
        //평평한 전투 맵 : XY 좌표를 그대로 쓴다
        public static Vector3 TransVector3_XY_To_Isometry(Vector3 pos) => pos;

        //인게임 타이머 : 매 프레임 Update, 수명이 다하면 StopAction
        public class IGT_Manager : MonoBehaviour
        {
            public Action Update;
            public Action StopAction;
            private float _lifeTime;
            private float _elapsed;

            /// <summary>
            /// A lifeTime of 0 or less never expires, so the component then runs until something
            /// destroys it.
            /// </summary>
            public static IGT_Manager StartIGT_Manager(GameObject host, float lifeTime = 0f)
            {
                var igt = host.AddComponent<IGT_Manager>();
                igt._lifeTime = lifeTime;
                return igt;
            }

            private void LateUpdate()
            {
                // Runs in LateUpdate, after every object's Update in the same frame.
                Update?.Invoke();
                _elapsed += Time.deltaTime;
                if (_lifeTime > 0f && _elapsed >= _lifeTime)
                {
                    StopAction?.Invoke();
                    // Destroys only this component. The host object stays.
                    Destroy(this);
                }
            }
        }
    }

    public static class MapManager
    {
        //평평한 지면
        public static float MapHeight(Vector3 pos) => 0f;
    }

    public static class NecromanceManager
    {
        public static bool HasNecromanceState { get; set; }
    }

    //애니메이션 이벤트를 받는 유닛
    public class UnitAnimEventCatcher : MonoBehaviour
    {
        public Unit TargetUnit { get; set; }
    }

    //플레이어 주변 소환수 배치 위치 (근접 : 앞줄, 원거리 : 뒷줄, 좌우 번갈아)
    public class BattleSummonAlignManager : MonoBehaviour
    {
        [SerializeField] private float _gap = 1.5f;
        private int _closeCount;
        private int _rangeCount;

        public Vector3 CalcNextSummonAlignPos(bool isRange)
        {
            int index = isRange ? _rangeCount++ : _closeCount++;
            // Slots alternate sides while moving outward. With a gap of 1.5, indices 0, 1, 2 and 3
            // give offsets of 1.5, -1.5, 3 and -3.
            float side = (index % 2 == 0 ? 1 : -1) * (index / 2 + 1) * _gap;
            // The close row is +gap on world Z and the ranged row is -gap. Offsets are not rotated
            // with the transform.
            return transform.position + new Vector3(side, 0f, isRange ? -_gap : _gap);
        }

        /// <summary>
        /// Resets both counters, so the next summons reuse the first slots.
        /// </summary>
        public void Clear() => _closeCount = _rangeCount = 0;
    }
}
