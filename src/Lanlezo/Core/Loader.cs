/*
 * Runs the loading screen. It first shows either the plain logo or the partner logo, depending on
 * partner settings. It then plays and fades that logo, shows the bar, and loads scene NextSceneIdx
 * in the background with activation held back. While loading, it moves a gauge with the progress,
 * then sweeps the gauge to the end. Only after that does it set IsDone, allow activation and raise
 * OnLoadComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Lanlezo.Core
{
    public class Loader : MonoBehaviour
    {
        #region For check Loading progress
        /// <summary>
        /// This is a build index. It is read only when CO_Loading reaches LoadSceneAsync, so any
        /// change must happen before then.
        /// </summary>
        public static int NextSceneIdx = 1;
        /// <summary>
        /// Set to true only at the end of CO_Loading, just before the scene is allowed to activate.
        /// </summary>
        private static bool _isDone = false;
        public static bool IsDone
        {
            get
            {
                return _isDone;
            }
        }

        [SerializeField] private RectTransform _loadingGauge;
        [SerializeField] private GameObject _bar;
        [SerializeField] private Image _loadingMessage;
        [SerializeField] private List<Sprite> _loadingMessageSprites;
        [Space]
        [Header("Loading Logo")]
        [SerializeField] private LogoLanlezoOnly _logoLanlezoOnly;
        [SerializeField] private LogoWithPartner _logoWithParnter;

        /// <summary>
        /// Listeners are invoked in the same frame that activation is allowed, which can be before
        /// the next scene has finished activating.
        /// </summary>
        public static UnityEngine.Events.UnityEvent OnLoadComplete { get; private set; } = new UnityEngine.Events.UnityEvent();
        #endregion

        #region Loading Complete
        private IEnumerator Start()
        {
            CanvasGroup logoCanvasGroup;
            // The partner variant is used only when both the partner name and the logo path are
            // non-empty.
            if (string.IsNullOrEmpty(scPartner.Settings.PartnerName) 
                || string.IsNullOrEmpty(scPartner.Settings.PartnerLogoPath))
            {
                logoCanvasGroup = _logoLanlezoOnly._canvasGroup;
                _logoLanlezoOnly._canvasGroup.gameObject.SetActive(true);
                _logoWithParnter._canvasGroup.gameObject.SetActive(false);
            }
            else
            {
                logoCanvasGroup = _logoWithParnter._canvasGroup;
                _logoLanlezoOnly._canvasGroup.gameObject.SetActive(false);
                _logoWithParnter._canvasGroup.gameObject.SetActive(true);
            }

            // All three animators get the play flag, including those of the hidden variant; only
            // the chosen canvas group is faded.
            yield return StartCoroutine(CO_Loading(
                logoCanvasGroup, 
                new Animator[] {
                    _logoLanlezoOnly._lanlezo._animator,
                    _logoWithParnter._lanlezo._animator,
                    _logoWithParnter._partner._animator
                }));
        }
        
        private IEnumerator CO_Loading(CanvasGroup logoCanvasGroup, Animator[] animators)
        {
            // DURATION is the number of seconds for the final gauge sweep. GAUGE_POSITION_X is the
            // left offset, in anchored units, subtracted from every gauge x.
            const float DURATION = 1;
            const float GAUGE_POSITION_X = 195;
            const float LOGO_ANIMATION_TIME = 3;
            const float BAR_ANIMATION_TIME = 2.4f;

            // The gauge starts 195 units left of the origin, at the parent's height.
            _loadingGauge.anchoredPosition = new Vector2(-GAUGE_POSITION_X, (_loadingGauge.parent as RectTransform).sizeDelta.y);
            if (0 < _loadingMessageSprites.Count)
            {
                // Random.Range with ints excludes its upper bound, so the index stays within
                // 0..Count-1.
                _loadingMessage.sprite = _loadingMessageSprites[Random.Range(0, _loadingMessageSprites.Count)];
            }

            #region Loading Logo Animation           
            foreach(var animator in animators)
            {
                animator.SetBool("play", true);
            }
            yield return new WaitForSeconds(LOGO_ANIMATION_TIME);

            // Linear fade over 1.3 s; for example, at 0.65 s alpha is 1 - 0.5 = 0.5.
            for (float fadeTime = 0; fadeTime < 1.3f; fadeTime += Time.deltaTime)
            {
                logoCanvasGroup.alpha = 1 - fadeTime / 1.3f;
                yield return null;
            }
            // The last frame can leave a small alpha, so it is forced to exactly 0.
            logoCanvasGroup.alpha = 0;
            #endregion

            #region Loading Animation
            _bar.SetActive(true); // Animator가 붙어 있기에 BAR_ANIMATION_TIME 조정 필요
            yield return new WaitForSeconds(BAR_ANIMATION_TIME); 

            AsyncOperation async = SceneManager.LoadSceneAsync(NextSceneIdx);
            // With activation held back, Unity stops progress at 0.9, which is why the loop below
            // waits for 0.9 and not 1.
            async.allowSceneActivation = false;
            while (async.progress < 0.9f)
            {
                // Maps progress 0..0.9 onto 0.1..1.0; for example, progress 0.45 gives ratio 0.55
                // and x = width * 0.55 - 195.
                var ratio = Mathf.Min(1, async.progress + 0.1f);

                _loadingGauge.anchoredPosition = new Vector2((_loadingGauge.parent as RectTransform).sizeDelta.x * ratio - GAUGE_POSITION_X, 14f);
                yield return null;
            }

            // The sweep starts wherever the loop left the gauge and ends at the full parent width
            // minus the offset.
            var s = _loadingGauge.anchoredPosition;
            var e = new Vector2((_loadingGauge.parent as RectTransform).sizeDelta.x - GAUGE_POSITION_X, 14f);
            var loadingTimer = 0f;

            void MoveGauge()
            {
                // With DURATION 1, each frame adds its deltaTime, so about 60 frames at 60 fps;
                // the clamp keeps the lerp from passing e.
                loadingTimer = Mathf.Min(1, loadingTimer + Time.deltaTime / DURATION);

                var pos = _loadingGauge.anchoredPosition;
                pos.x = Mathf.Lerp(s.x, e.x, loadingTimer);
                _loadingGauge.anchoredPosition = pos;
            }

            while (loadingTimer < 1)
            {
                MoveGauge();
                yield return null;
            }

            // IsDone turns true before activation is allowed, so pollers see it no later than the
            // OnLoadComplete listeners do.
            _isDone = true;
            async.allowSceneActivation = true;
            OnLoadComplete.Invoke();
            #endregion
        }
        #endregion

        /// <summary>
        /// Inspector-editable group of logo parts; only _animator is read in this file.
        /// </summary>
        [System.Serializable]
        public class LogoInfo
        {
            public Animator _animator;
            public Image _mainLogo;
            public List<Image> _subLogos;
        }

        [System.Serializable]
        public class LogoLanlezoOnly
        {
            public CanvasGroup _canvasGroup;
            public LogoInfo _lanlezo;
        }

        /// <summary>
        /// Holds both logos for the partner variant; its canvas group is the one faded when partner
        /// settings are present.
        /// </summary>
        [System.Serializable]
        public class LogoWithPartner
        {
            public CanvasGroup _canvasGroup;
            public LogoInfo _lanlezo;
            public LogoInfo _partner;
        }
    }
}
