namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс прокрутки камеры к инструменту
    /// </summary>
    public interface ICameraFollowFunctionality
    {
        /// <summary>
        /// Камера прокручивается к инструменту
        /// </summary>
        bool IsScrollingNow();

        /// <summary>
        /// Прокрутка не приостановлена игроком
        /// </summary>
        bool IsFollowing();

        /// <summary>
        /// Приостановка или возобновление прокрутки
        /// </summary>
        void SwitchFollowPossibility();
    }
}
