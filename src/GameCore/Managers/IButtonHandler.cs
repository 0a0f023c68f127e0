using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс обработчика кнопок страницы
    /// </summary>
    public interface IButtonHandler
    {
        /// <summary>
        /// Нажатие на кнопку
        /// </summary>
        void ExecuteButton(GameObject button);
    }
}
