namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера, которым управляет Game
    /// </summary>
    public interface IManager
    {
        /// <summary>
        /// Инициализация менеджера
        /// </summary>
        void Init();

        /// <summary>
        /// Обновление менеджера каждый кадр
        /// </summary>
        void Update();

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        bool IsInited { get; set; }

        /// <summary>
        /// Деинициализация менеджера
        /// </summary>
        void Deactivate();
    }
}
