/*
 * A pausable countdown component. Create().AddComponentTo adds it, SetInterval and OnFinished set
 * it up in a chain, and Restart or StartNewInterval starts a run from zero. While RUN, Update adds
 * Time.deltaTime each frame, and on reaching the limit End sets END and calls the finish action,
 * then OnTimerEnd. A new timer's state is STOP, the enum's zero, so it does not count until it is
 * restarted.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace ValdaRix.Common
{
    public enum E_PausableTimerState { STOP, RUN, PAUSE, END }

    //일시정지 가능한 타이머 : 제한시간이 지나면 END가 되고 종료 액션을 부른다
    public class GameTimer : MonoBehaviour
    {
        [SerializeField] private string _timerName;
        [SerializeField] private float _timerLimit;
        [SerializeField] private float _baseLifeCycle;
        [SerializeField] private float _elapsed;
        [SerializeField] private E_PausableTimerState _state;

        public Action ActionWhenLifeCycleEnd;
        public UnityEvent OnTimerEnd { get; } = new UnityEvent();

        public E_PausableTimerState State => _state;
        /// <summary>
        /// True after END as well, so a finished timer still counts as active until Stop or
        /// Restart.
        /// </summary>
        public bool IsActive => _state == E_PausableTimerState.RUN || _state == E_PausableTimerState.END;
        public float TimerLimit => _timerLimit;
        public float Elapsed => _elapsed;
        public float Remain => _timerLimit - _elapsed;
        public GameTimer IntervalObj => this;

        public static Builder Create() => new Builder();

        public class Builder
        {
            public GameTimer AddComponentTo(GameObject go) => go.AddComponent<GameTimer>();
        }

        public GameTimer SetInterval(float time, string timerName)
        {
            _timerLimit = _baseLifeCycle = time;
            _timerName = timerName;
            return this;
        }

        public GameTimer OnFinished(Action action)
        {
            ActionWhenLifeCycleEnd = action;
            return this;
        }

        /// <summary>
        /// Adds to the base length set by SetInterval, not to the current limit, so two calls with
        /// 2 on a base of 10 give a limit of 12, not 14.
        /// </summary>
        public GameTimer IncreaseBaseLifeCycle(float time)
        {
            _timerLimit = _baseLifeCycle + time;
            return this;
        }

        public void StartNewInterval(float time, string timerName)
        {
            SetInterval(time, timerName);
            Restart();
        }

        public void Reset(float time) => StartNewInterval(time, _timerName);
        public void ResetAndPlay() => Restart();

        public void Restart()
        {
            _elapsed = 0;
            _state = E_PausableTimerState.RUN;
        }

        public void Pause() => _state = E_PausableTimerState.PAUSE;

        public void Stop()
        {
            _elapsed = 0;
            _state = E_PausableTimerState.STOP;
        }

        public void CompleteLifeCycle()
        {
            _elapsed = _timerLimit;
            End();
        }

        private void End()
        {
            _state = E_PausableTimerState.END;
            ActionWhenLifeCycleEnd?.Invoke();
            OnTimerEnd.Invoke();
        }

        private void Update()
        {
            if (_state != E_PausableTimerState.RUN)
                return;

            // The cap keeps Elapsed at or below the limit: with limit 3, elapsed 2.9 and delta 0.5
            // it becomes 3 and End runs. END then stops further counting, so Update fires End once
            // per run.
            _elapsed = Mathf.Min(_elapsed + Time.deltaTime, _timerLimit);
            if (_elapsed >= _timerLimit)
                End();
        }
    }
}
