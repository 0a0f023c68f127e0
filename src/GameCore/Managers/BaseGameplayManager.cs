using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Базовый класс менеджеров гамеплея: последовательность игровых этапов
    /// </summary>
    public class BaseGameplayManager
    {
        /// <summary>
        /// Игровые этапы по порядку
        /// </summary>
        protected GamePhases[] _gamePhases;

        /// <summary>
        /// Контроллер прогресса
        /// </summary>
        protected IPlayerProgressManager _progress;

        /// <summary>
        /// Номер текущего этапа
        /// </summary>
        private int _currentPhase;

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        /// <summary>
        /// Метод обновления
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Переход к следующему игровому этапу
        /// </summary>
        protected void SetNextGamePhase()
        {
            _currentPhase++;
        }

        /// <summary>
        /// Текущий игровой этап; NONE, когда этапы закончились
        /// </summary>
        public GamePhases GetCurrentGameState()
        {
            return _currentPhase < _gamePhases.Length ? _gamePhases[_currentPhase] : GamePhases.NONE;
        }
    }
}
