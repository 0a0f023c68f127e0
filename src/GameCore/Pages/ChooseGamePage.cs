using GameApp;
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

namespace GameCore.Pages
{
    /// <summary>
    /// Страница выбора живности для лечения
    /// </summary>
    public class ChooseGamePage : BasePage, IChooseGamePage
    {
        /// <summary>
        /// Флаг показа живности
        /// </summary>
        private bool _isShown;

        public override void Update()
        {
            if (_isShown)
                return;

            _isShown = true;
            Object.FindObjectOfType<C_AnimalSelected>().f_Show();
        }

        #region IChooseGamePage members

        public void ButtonClickHandler(AnimalTypes type, GameObject button)
        {
            Game.Instance.GetManager<IPlayerManager>().ChooseAnimal(type);
            // Сцены живности идут в порядке AnimalTypes сразу после сцены выбора
            Game.Instance.GetManager<ISceneManager>().LoadScene((GameScene) ((int) type + 1));
        }

        #endregion
    }
}
