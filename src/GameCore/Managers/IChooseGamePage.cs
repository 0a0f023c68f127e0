using GameData.Enumerators;
using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс страницы выбора живности
    /// </summary>
    public interface IChooseGamePage
    {
        /// <summary>
        /// Нажатие на кнопку живности
        /// </summary>
        void ButtonClickHandler(AnimalTypes type, GameObject button);
    }
}
