using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера гамеплея
    /// </summary>
    public interface IGameplayManager : IManager
    {
        /// <summary>
        /// Текущий игровой этап
        /// </summary>
        GamePhases GetCurrentGameState();

        /// <summary>
        /// Обновление прогресса игрока по типу болезни
        /// </summary>
        void UpdatePlayerProgress(TypeOfDisease type);
    }
}
