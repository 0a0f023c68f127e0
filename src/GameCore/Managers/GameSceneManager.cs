/*
 * Reports the current scene from the field on Game.Instance, and loads scenes by name through
 * Unity's SceneManager. Init and Deactivate only toggle IsInited.
 */
using GameApp;
using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Менеджер сцен
    /// </summary>
    public class GameSceneManager : IManager, ISceneManager
    {
        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        #region IManager members

        public void Init()
        {
            IsInited = true;
        }

        public void Update()
        {
        }

        public void Deactivate()
        {
            IsInited = false;
        }

        #endregion

        #region ISceneManager members

        public GameScene GetCurrentScene()
        {
            return Game.Instance.scene;
        }

        public void LoadScene(GameScene scene)
        {
            // The scene is loaded by its enum member name, which is the same string Scenes.Build
            // parses.
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene.ToString());
        }

        #endregion
    }
}
