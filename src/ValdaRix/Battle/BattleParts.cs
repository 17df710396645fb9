using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ValdaRix.Battle
{
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

    //등록 목록을 인덱스로 쓰기 위한 리스트 (사본)
    public static class SerializableDictionaryExtensions
    {
        /// <summary>
        /// Returns a new list on each call, in dictionary enumeration order. Editing the list does
        /// not change the dictionary.
        /// </summary>
        public static List<Unit> list<T>(this SerializableDictionary<int, T> dic) where T : Unit => dic.Values.Cast<Unit>().ToList();
        public static List<BattleDropItem> list(this SerializableDictionary<int, BattleDropItem> dic) => dic.Values.ToList();
    }

    //프레임별 캐시 (비울 것이 없다)
    public static class FrameHelper
    {
        public static void Clear() { }
    }

    //화면 페이드 아웃 / 인
    public class FadeOutHandler : MonoBehaviour
    {
        private static FadeOutHandler _shared;
        /// <summary>
        /// Unity's bool operator treats a destroyed instance as false, so a destroyed cache
        /// triggers a new scene search.
        /// </summary>
        public static FadeOutHandler Shared => _shared ? _shared : (_shared = FindObjectOfType<FadeOutHandler>());

        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private float _duration = 0.5f;

        public void FadeOut(Action onFadedOut, Action onFinish) => StartCoroutine(CO_Fade(0f, 1f, onFadedOut, onFinish));

        public void FadeIn() => StartCoroutine(CO_Fade(1f, 0f, null, null));

        private IEnumerator CO_Fade(float from, float to, Action onFaded, Action onFinish)
        {
            // With _duration at zero or below the loop never runs, and only the final assignment
            // and callbacks happen.
            for (float t = 0; t < _duration; t += Time.deltaTime)
            {
                _canvasGroup.alpha = Mathf.Lerp(from, to, t / _duration);
                yield return null;
            }
            // The loop exits before t reaches _duration, so the end value is set explicitly.
            _canvasGroup.alpha = to;
            // Both callbacks run only after the fade is complete, and onFaded always runs before
            // onFinish.
            onFaded?.Invoke();
            onFinish?.Invoke();
        }
    }

    public class BattleCameraManager : MonoBehaviour
    {
        [SerializeField] private Tracker _tracker;
        public Tracker Tracker => _tracker;
    }

    //카메라가 따라가는 대상
    public class Tracker : MonoBehaviour
    {
    }
}
