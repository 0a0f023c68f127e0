/*
 * Runs timers that count elapsed frame time in Update. AddTimer appends a timer starting at zero,
 * and StopTimer removes every timer with a given callback. Game updates it before the scene's
 * other managers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Менеджер таймеров, отсчитывающий время каждый кадр
    /// </summary>
    public class TimerManager : IManager, ITimerManager
    {
        /// <summary>
        /// Параметры таймера
        /// </summary>
        private class Timer
        {
            public Action<object> Callback;
            public object Data;
            public float Interval;
            public bool IsRepeating;
            public float Time;
        }

        /// <summary>
        /// Запущенные таймеры
        /// </summary>
        private readonly List<Timer> _timers = new List<Timer>();

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        #region IManager members

        /// <summary>
        /// Метод инициализации
        /// </summary>
        public void Init()
        {
            IsInited = true;
        }

        /// <summary>
        /// Отсчет времени таймеров; callback может добавлять и останавливать таймеры
        /// </summary>
        public void Update()
        {
            // The loop runs over a copy, so callbacks may add or stop timers. Timers stopped
            // earlier in the same pass are skipped, and timers added during a pass first count on
            // the next frame.
            foreach (var timer in _timers.ToArray())
            {
                if (!_timers.Contains(timer))
                    continue;

                timer.Time += Time.deltaTime;
                // For example, with an interval of 1 and frames of 0.4 seconds, the time goes 0.4,
                // 0.8, 1.2, and the timer fires on the third frame. A repeating timer then resets
                // to 0, so the 0.2 overshoot is dropped.
                if (timer.Time < timer.Interval)
                    continue;

                timer.Callback(timer.Data);
                if (timer.IsRepeating)
                    timer.Time = 0f;
                else
                    _timers.Remove(timer);
            }
        }

        /// <summary>
        /// Деинициализация менеджера
        /// </summary>
        public void Deactivate()
        {
            IsInited = false;
        }

        #endregion

        #region ITimerManager members

        public void AddTimer(Action<object> callback, object data, float interval, bool isRepeating)
        {
            _timers.Add(new Timer {Callback = callback, Data = data, Interval = interval, IsRepeating = isRepeating});
        }

        public void StopTimer(Action<object> callback)
        {
            // Delegates compare equal when they have the same method and target, so every timer
            // added with that callback is removed.
            _timers.RemoveAll(timer => timer.Callback == callback);
        }

        #endregion
    }
}
