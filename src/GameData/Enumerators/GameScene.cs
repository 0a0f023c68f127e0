namespace GameData.Enumerators
{
    /// <summary>
    /// Сцены игры
    /// </summary>
    public enum GameScene
    {
        /// <summary>
        /// Member names double as scene names for LoadScene and Scenes.Build, so renaming one
        /// breaks loading.
        /// </summary>
        CHOOSE_SCENE,
        CROCODILE_SCENE,
        GIPPO_SCENE,
        GORILLA_SCENE,
        LION_SCENE
    }
}
