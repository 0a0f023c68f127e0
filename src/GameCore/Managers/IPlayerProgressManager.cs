using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс контроллера прогресса
    /// </summary>
    public interface IPlayerProgressManager
    {
        /// <summary>
        /// Обновление прогресса текущего состояния
        /// </summary>
        void UpdateProgress();

        /// <summary>
        /// Переключение на следующее состояние
        /// </summary>
        void SetNextState();

        /// <summary>
        /// Инструмент в руке игрока
        /// </summary>
        void SetTargetObject(GameObject obj);
    }
}
