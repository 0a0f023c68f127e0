using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс игровой страницы
    /// </summary>
    public interface IGamepageFunctionality
    {
        /// <summary>
        /// Инструмент, за которым следят зрачки; null - инструмент отпущен
        /// </summary>
        void SetPupilsTarget(GameObject target);

        /// <summary>
        /// Инструмент вернулся на место по окончании этапа
        /// </summary>
        void PhaseEnded(int phase);

        /// <summary>
        /// Инструмент текущего состояния; пустая строка - состояние между частями лечения
        /// </summary>
        void SetToolUsage(string toolName);

        /// <summary>
        /// Прогресс игрока обновлен
        /// </summary>
        void PlayerProgressUpdated(bool isUpdated);

        /// <summary>
        /// Часть лечения пройдена
        /// </summary>
        void SetReadyToChangeState(bool isReady);
    }
}
