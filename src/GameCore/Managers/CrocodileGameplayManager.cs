/*
 * Turns reported treatment events into progress for a seven-phase sequence and decides when each
 * of three parts is finished. UpdatePlayerProgress bumps the counter for the event type and, in
 * every handled case, feeds one step to the bar through _progress.UpdateProgress. When a counter
 * reaches its goal, the case calls SetNextGamePhase and _progress.SetNextState together. After
 * each event, CheckFinishingPart tests the parts in fixed order and reports to the game page
 * through SetReadyToChangeState and PhaseEnded. Init must run first, because it fills _gamePhases
 * and fetches the progress manager and the page that every event uses.
 */
using GameApp;
using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс менеджер гамеплея, предоставляющий общие методы и поля для работы с игрой
    /// </summary>
    public class CrocodileGameplayManager : BaseGameplayManager, IGameplayManager
    {
        /// <summary>
        /// Цели для прохождения 2&3&4 миниигр
        /// </summary>
        private const int GOAL_COUNT = 3;

        /// <summary>
        /// Goal for CARIES_PART_1 and CARIES_PART_3. It equals the Goal of 9 given to the Zond and
        /// PlombaTool progress states.
        /// </summary>
        private const int ZOND_AND_PLOMBA_GOAL = 9;
        /// <summary>
        /// Goal for DIRT, CARIES_PART_2 and CARIES_PART_4. It equals the 306 Goal of the matching
        /// progress states. The bar fraction is count divided by Goal, so 153 UpdateProgress calls
        /// on such a state put the bar at 153/306 = 0.5.
        /// </summary>
        private const int SMALL_STEP_GOAL = 306;

        /// <summary>
        /// Переменные для определения прогресса очистки зубов на наличие грязи и мусора
        /// </summary>
        private int _cleanTeethCounter;

        /// <summary>
        /// Переменные статуса наличия мусора между зубов
        /// </summary>
        private int _rubbishCounter;

        /// <summary>
        /// Переменные статуса прохождения конкретного задания
        /// </summary>
        private int _cariesPart1Counter;

        /// <summary>
        /// Переменные статуса прохождения конкретного задания
        /// </summary>
        private int _cariesPart2Counter;

        /// <summary>
        /// Переменные статуса прохождения конкретного задания
        /// </summary>
        private int _cariesPart3Counter;

        /// <summary>
        /// Переменные статуса прохождения конкретного задания
        /// </summary>
        private int _cariesPart4Counter;

        /// <summary>
        /// Переменные определения окончания этапов
        /// </summary>
        private bool _isFirstPartPassed;

        /// <summary>
        /// Part gates that continue _isFirstPartPassed. CheckFinishingPart sets each one once, and
        /// nothing in this class clears them.
        /// </summary>
        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;
        /// <summary>
        /// Records that the air tool was used. It stops a second phase advance for AIR_TOOL and is
        /// the whole condition of the second part.
        /// </summary>
        private bool _isAirSet;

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

            IsInited = true;

            // The shared progress-bar manager. Every handled event calls UpdateProgress on it, and
            // each step completion calls SetNextState, which changes the bar's state after a
            // one-second timer.
            _progress = Game.Instance.GetManager<IPlayerProgressManager>();

             // `as` yields null when the current page does not implement IGamepageFunctionality,
             // and every event would then fail on _gamePage. Init must therefore run while the
             // game page is current.
             _gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as
                IGamepageFunctionality;
        }

        /// <summary>
        /// Метод, заполняющий список состояний приложения
        /// </summary>
        private void SetGamePhases()
        {
            // Seven phases, one for each place in UpdatePlayerProgress that calls
            // SetNextGamePhase.
            _gamePhases = new[]
            {
                GamePhases.TOOTH_BRUSH, GamePhases.PINCET, GamePhases.ZOND, GamePhases.AIR,
                GamePhases.BORMACHINE, GamePhases.GEL, GamePhases.LASER
            };
        }

        /// <summary>
        /// Метод обновления счетчика прогресса по игре
        /// </summary>
        /// <param name="type">Перечисление с типом болезни</param>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            // The == tests fire the advance only on the event that lands exactly on the goal.
            // Later events of the same type still move the bar but advance nothing.
            switch (type)
            {
                case TypeOfDisease.DIRT:
                    _cleanTeethCounter++;
                    _progress.UpdateProgress();
                    if (_cleanTeethCounter == SMALL_STEP_GOAL)
                    {
                        // For DIRT, PlayerProgressUpdated is sent only at the goal. The rubbish
                        // and CARIES_PART_1 cases send it on every event.
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                // The goal is 3, so the third rubbish event sees _rubbishCounter == 3 and advances
                // once.
                case TypeOfDisease.RABBISH:
                    _rubbishCounter++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_rubbishCounter == GOAL_COUNT)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.CARIES_PART_1:
                    _cariesPart1Counter++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_cariesPart1Counter == ZOND_AND_PLOMBA_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.CARIES_PART_2:
                    _cariesPart2Counter++;
                    _progress.UpdateProgress();
                    if (_cariesPart2Counter == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.CARIES_PART_3:
                    _cariesPart3Counter++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_cariesPart3Counter == ZOND_AND_PLOMBA_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                // No counter here. The first AIR_TOOL event advances, and because _isAirSet is set
                // only afterwards, repeats skip the advance.
                case TypeOfDisease.AIR_TOOL:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (!_isAirSet)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    _isAirSet = true;
                    break;
                case TypeOfDisease.CARIES_PART_4:
                    _cariesPart4Counter++;
                    _progress.UpdateProgress();
                    if (_cariesPart4Counter == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
            }

            // Runs after every call, including types with no case, so the part checks see the
            // counter just updated.
            CheckFinishingPart();
        }

        /// <summary>
        /// Only the first unpassed part is tested, then the method returns. A part is therefore
        /// marked no earlier than the event after its predecessor: if the air tool was used before
        /// the first part passed, the second part is marked on the next event.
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
                    // Only the second part sends PhaseEnded, with 2. The first and third parts
                    // send only SetReadyToChangeState.
                    _gamePage.PhaseEnded(2);
                }

                return;
            }

            if (!_isThirdPartPassed)
            {
                if (CheckThirdPartStatus())
                {
                    _isThirdPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }
            }
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckFirstPartStatus()
        {
            // All three first-part counts must reach their goals: 306 DIRT, 9 CARIES_PART_1 and 3
            // rubbish events.
            if (_cleanTeethCounter >= SMALL_STEP_GOAL && _cariesPart1Counter >= ZOND_AND_PLOMBA_GOAL &&
                _rubbishCounter >= GOAL_COUNT)
                return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckSecondPartStatus()
        {
            if (_isAirSet) return true;

            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckThirdPartStatus()
        {
            // The third part needs CARIES_PART_2 and CARIES_PART_4 at 306 each and CARIES_PART_3
            // at 9.
            if (_cariesPart2Counter >= SMALL_STEP_GOAL && _cariesPart3Counter >= ZOND_AND_PLOMBA_GOAL &&
                _cariesPart4Counter >= SMALL_STEP_GOAL)
                return true;

            return false;
        }

        #region IManager members

        /// <summary>
        /// Деинициализация менеджера
        /// </summary>
        public void Deactivate()
        {
            // Only the flag is cleared. The counters and part flags keep their values.
            IsInited = false;
        }

        /// <summary>
        /// The explicit IManager and IGameplayManager members forward to the inherited Update, to
        /// this class's IsInited and to GetCurrentGameState, so calls through an interface reach
        /// the same state.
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
