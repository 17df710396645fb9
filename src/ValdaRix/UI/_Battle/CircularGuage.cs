using System;
using ValdaRix.Common;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
    public class CircularGuage : MonoBehaviour
    {
        [SerializeField]
        private Image _img_guage;

        [SerializeField]
        private Transform _followTarget;

        [SerializeField]
        private GameTimer _timer;

        public GameTimer Timer { get => _timer; set => _timer = value; } 
        public Transform FollowTarget { get => _followTarget; set => _followTarget = value; }

        public float OffsetY  { get; set; }
        public bool Visible { get => gameObject.activeInHierarchy; set => gameObject.SetActive(value); }
        public Color Color { get => _img_guage.color; set => _img_guage.color = value; }
        public System.Action OnFinished;

        // Start is called before the first frame update

        private void Start()
        {
            Visible = false;
        }

        public void StartGuage(float alarmTime)
        {
            Visible = true;
            
            _timer.Reset(alarmTime);
        }

        public void StopGuage()
        {
            Visible = false;
        }

        private void FinishGuage()
        {
            Visible = false;
            _timer.Stop();
            OnFinished?.Invoke();
        }

        private void LateUpdate()
        {
            if (_timer.IsActive)
            {
                if (_timer.Remain <= 0)
                {
                    FinishGuage();
                }

                _img_guage.fillAmount = 1 - (_timer.Elapsed / _timer.TimerLimit);

                UpdatePosition();
            }
        }

        private void UpdatePosition()
        {

#if UNITY_EDITOR

            if(_followTarget == null)
                _followTarget = Camera.main.transform;
#endif

            Vector3 screenPos = Camera.main.WorldToScreenPoint(_followTarget.position);
            
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y + OffsetY, screenPos.z));
            
            if(transform.position != worldPos)
                transform.position = worldPos;
        }

        private void OnDestroy()
        {
            _timer = null;
        }
    }
}
