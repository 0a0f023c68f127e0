/*
 * Counts treatment events for a five-phase sequence grouped into three parts. Every handled event
 * calls _progress.UpdateProgress. When a counter meets its goal, the case calls SetNextGamePhase
 * and, for every step except BRECKETS, _progress.SetNextState. After each event,
 * CheckFinishingPart tests the parts in strict order and signals the game page. Init fills
 * _gamePhases and fetches the progress manager and page before raising IsInited.
 */
using GameApp;
using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс менеджер живности, предоставляющий общие методы и поля для работы с живностью
    /// </summary>
    public class GorillaGameplayManager : BaseGameplayManager, IGameplayManager
    {
        /// <summary>
        /// Цели для прохождения 2&3&4 миниигр
        /// </summary>
        private const int GOAL_COUNT = 3;

        private const int TOOTHBRUSH_STEP_GOAL = 306;
        private const int SMALL_STEP_GOAL = 306;
        /// <summary>
        /// Twelve bracket events finish the last step and the third part.
        /// </summary>
        private const int BRECKETS_GOAL = 12;
        private const int STONES_GOAL = 306;

        /// <summary>
        /// Переменные для определения прогресса очистки зубов на наличие грязи и мусора
        /// </summary>
        private int _cleanTeethCounter;

        /// <summary>
        /// Переменные статуса наличия мусора между зубов
        /// </summary>
        private int _rubbishCleaned;

        /// <summary>
        /// Per-step event counts. They keep rising past their goals.
        /// </summary>
        private int _toothStoneCleaned;
        private int _cleaningProcedure;
        private int _brecketsSet;

        /// <summary>
        /// Переменные определения окончания этапов
        /// </summary>
        private bool _isFirstPartPassed;

        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;

        /// <summary>
        /// Интерфейс геймплеймани на странице
        /// </summary>
        private IGamepageFunctionality _gamePage;

        /// <summary>
        /// Метод инициализации документа
        /// </summary>
        public void Init()
        {
            SetGamePhases();

            _progress = Game.Instance.GetManager<IPlayerProgressManager>();

            // `as` yields null if the current page does not implement IGamepageFunctionality, and
            // every event would then fail on _gamePage. Init must run while the game page is
            // current.
            _gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as
                IGamepageFunctionality;

            IsInited = true;
        }

        /// <summary>
        /// Метод, заполняющий список состояний приложения
        /// </summary>
        private void SetGamePhases()
        {
            // Five phases, one for each place in UpdatePlayerProgress that calls SetNextGamePhase.
            _gamePhases = new[]
            {
                GamePhases.PINCET, GamePhases.TOOTH_BRUSH, GamePhases.MAKE_TEETH_WHITE,
                GamePhases.CLEANING_STONES,
                GamePhases.BRECKETS_SET
            };
        }

        /// <summary>
        /// Метод обновления счетчика прогресса по игре
        /// </summary>
        /// <param name="type">Перечисление с типом болезни</param>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            // DIRT, RABBISH and BRECKETS test with >=, so their condition holds for the goal event
            // and for every later event of that type. STONES and WHITING test with ==, so only the
            // event that lands on 306 matches.
            switch (type)
            {
                case TypeOfDisease.DIRT:
                    _cleanTeethCounter++;
                    _progress.UpdateProgress();
                    if (_cleanTeethCounter >= SMALL_STEP_GOAL)
                    {
                        // For DIRT and WHITING, PlayerProgressUpdated goes out only when the goal
                        // test holds. The other cases send it on every event.
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.RABBISH:
                    _rubbishCleaned++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // GOAL_COUNT is 3, so the third rubbish event is the first to meet it.
                    if (_rubbishCleaned >= GOAL_COUNT)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.STONES:
                    _toothStoneCleaned++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_toothStoneCleaned == SMALL_STEP_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.WHITING:
                    _cleaningProcedure++;
                    _progress.UpdateProgress();
                    if (_cleaningProcedure == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                // BRECKETS advances the game phase without calling _progress.SetNextState.
                case TypeOfDisease.BRECKETS:
                    _brecketsSet++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_brecketsSet >= BRECKETS_GOAL)
                    {
                        SetNextGamePhase();
                    }

                    break;
            }

            // Runs after every call, so the part checks see the counter just updated.
            CheckFinishingPart();
        }

        /// <summary>
        /// Only the first unpassed part is tested before returning. A part that is already
        /// satisfied is therefore marked on the event after its predecessor passes.
        /// </summary>
        private void CheckFinishingPart()
        {
            if (!_isFirstPartPassed)
            {
                if (CheckFirstPartStatus())
                {
                    _isFirstPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }

                return;
            }

            if (!_isSecondPartPassed)
            {
                if (CheckSecondPartStatus())
                {
                    _isSecondPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }

                return;
            }

            if (!_isThirdPartPassed)
            {
                if (CheckThirdPartStatus())
                {
                    _isThirdPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                    // Only the third part sends PhaseEnded, with 3.
                    _gamePage.PhaseEnded(3);
                }
            }
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckFirstPartStatus()
        {
            // The first part needs 306 brushing events and 3 rubbish events.
            if (_cleanTeethCounter >= SMALL_STEP_GOAL && _rubbishCleaned >= GOAL_COUNT) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckSecondPartStatus()
        {
            // The second part needs stone cleaning and whitening at 306 events each.
            if (_toothStoneCleaned >= SMALL_STEP_GOAL && _cleaningProcedure >= SMALL_STEP_GOAL) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckThirdPartStatus()
        {
            // The third part is done once twelve brackets are set.
            if (_brecketsSet >= BRECKETS_GOAL) return true;
            return false;
        }

        #region IManager members

        /// <summary>
        /// Деинициализация менеджера
        /// </summary>
        public void Deactivate()
        {
             
        }

        /// <summary>
        /// The explicit interface members forward to the inherited Update, this class's IsInited
        /// and GetCurrentGameState.
        /// </summary>
        void IManager.Update()
        {
            Update();
        }

        bool IManager.IsInited
        {
            get { return IsInited; }
            set { IsInited = value; }
        }

        GamePhases IGameplayManager.GetCurrentGameState()
        {
            return GetCurrentGameState();
        }

        #endregion
    }
}
