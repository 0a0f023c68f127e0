using GameApp;
using GameCore.Pages;
using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Менеджер интерфейса, создающий страницу текущей сцены
    /// </summary>
    public class UIManager : IManager, IUIManager
    {
        /// <summary>
        /// Текущая страница
        /// </summary>
        private BasePage _currentPage;

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        #region IManager members

        public void Init()
        {
            // Relies on Game adding GameSceneManager ahead of UIManager. GamePage's constructor
            // fetches the progress manager, which is already listed but not yet initialised.
            if (Game.Instance.GetManager<ISceneManager>().GetCurrentScene() == GameScene.CHOOSE_SCENE)
                _currentPage = new ChooseGamePage();
            else
                _currentPage = new GamePage();
            IsInited = true;
        }

        public void Update()
        {
            // Runs only after Init, which Game calls for every manager in Awake.
            _currentPage.Update();
        }

        public void Deactivate()
        {
            IsInited = false;
        }

        #endregion

        public BasePage GetCurrentPage()
        {
            return _currentPage;
        }
    }
}
