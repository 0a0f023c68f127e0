using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера сцен
    /// </summary>
    public interface ISceneManager
    {
        /// <summary>
        /// Текущая сцена
        /// </summary>
        GameScene GetCurrentScene();

        /// <summary>
        /// Загрузка сцены
        /// </summary>
        void LoadScene(GameScene scene);
    }
}
