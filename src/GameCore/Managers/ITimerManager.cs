using System;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера таймеров
    /// </summary>
    public interface ITimerManager
    {
        /// <summary>
        /// Добавление таймера, вызывающего callback с data через interval секунд
        /// </summary>
        void AddTimer(Action<object> callback, object data, float interval, bool isRepeating);

        /// <summary>
        /// Остановка таймеров с данным callback
        /// </summary>
        void StopTimer(Action<object> callback);
    }
}
