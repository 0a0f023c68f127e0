/*
 * Turns reported treatment events into progress for an eight-phase sequence grouped into five
 * parts. Every handled event calls _progress.UpdateProgress and bumps its counter or flag. At the
 * goal, the case calls SetNextGamePhase and, for every step except SCAR, _progress.SetNextState.
 * Steps tested with >= carry a passed flag, so the advance happens once even though the test stays
 * true. After each event, CheckFinishingPart tests the five parts in strict order and reports to
 * the game page. Init must run first to fill _gamePhases and fetch the progress manager and page.
 */
using GameData.Enumerators;
using GameApp;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс менеджер живности, предоставляющий общие методы и поля для работы с живностью
    /// </summary>
    public class GippoGameplayManager : BaseGameplayManager, IGameplayManager
    {
        /// <summary>
        /// Цели для прохождения 2&3&4 миниигр
        /// </summary>
        private const int GOAL_COUNT = 3;

        /// <summary>
        /// Per-step goals. Each equals the Goal of a matching progress state: Knife 4, Tampon 160,
        /// Spray 125, Syringe 19, and 306 for the brush, ultraviolet and stone states. A bar on
        /// that state therefore reads 1 at the goal.
        /// </summary>
        private const int KNIFE_GOAL = 4;
        private const int TOOTHBRUSH_STEP_GOAL = 306;
        private const int SMALL_STEP_GOAL = 306;
        private const int SCAR_GOAL = 125;
        private const int TAMPON_GOAL = 160;
        private const int STONES_GOAL = 306;
        private const int SYRINGE_GOAL = 19;


        /// <summary>
        /// Переменные для определения прогресса очистки зубов на наличие грязи и мусора
        /// </summary>
        private int _cleanTeethCounter;

        /// <summary>
        /// Переменные статусов прохождения конкретного задания
        /// </summary>
        private bool _isRentgenPassed;

        /// <summary>
        /// These flags mark a step done once its counter meets the goal. Each allows a single phase
        /// advance and feeds a part check.
        /// </summary>
        private bool _isInjectionPassed;
        private bool _isScalpelPassed;
        private bool _isCottonPassed;
        private bool _isScarCured;

        /// <summary>
        /// Переменные определения окончания этапов
        /// </summary>
        private bool _isFirstPartPassed;

        /// <summary>
        /// One gate per part. CheckFinishingPart sets each one once, and nothing here clears them.
        /// </summary>
        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;
        private bool _isFourthPartPassed;
        private bool _isFifthPartPassed;

        /// <summary>
        /// Переменные прогресса выбранных миниигр
        /// </summary>
        private int _scalpel;
        /// <summary>
        /// Raw event counts per step. They keep rising past their goals.
        /// </summary>
        private int _scar;
        private int _tampon;
        private int _syringe;
        private int _toothStoneCleaned;
        private int _cleaningProcedure;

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

            _progress = Game.Instance.GetManager<IPlayerProgressManager>();

            // `as` gives null if the current page does not implement IGamepageFunctionality, and
            // every event would then fail on _gamePage. Init must run while the game page is
            // current.
            _gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as
                IGamepageFunctionality;
        }

        /// <summary>
        /// Метод, заполняющий список состояний приложения
        /// </summary>
        private void SetGamePhases()
        {
            // Eight phases, one for each place in UpdatePlayerProgress that calls
            // SetNextGamePhase.
            _gamePhases = new[]
            {
                GamePhases.TOOTH_BRUSH, GamePhases.MAKE_TEETH_WHITE, GamePhases.CLEANING_STONES,
                GamePhases.RENTGEN, GamePhases.INJECTION, GamePhases.SCALPEL, GamePhases.COTTON,
                GamePhases.SCAR_CURE
            };
        }

        /// <summary>
        /// Метод обновления счетчика прогресса по игре
        /// </summary>
        /// <param name="type">Перечисление с типом болезни</param>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            // Every handled case calls UpdateProgress, so each event moves the bar one step even
            // when its step is already finished.
            switch (type)
            {
                case TypeOfDisease.DIRT:
                    _cleanTeethCounter++;
                    _progress.UpdateProgress();
                    if (_cleanTeethCounter == TOOTHBRUSH_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                // One scan finishes this step. _isRentgenPassed is set after the check, so only
                // the first scan advances.
                case TypeOfDisease.PHLUS_SCAN:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (!_isRentgenPassed)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    _isRentgenPassed = true;
                    break;
                case TypeOfDisease.SYRINGE:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // The counter rises after the bar update. With goal 19, the 19th event
                    // advances once, and _isInjectionPassed stops events 20 and later from
                    // advancing again.
                    _syringe++;
                    if (_syringe >= SYRINGE_GOAL)
                    {
                        if (!_isInjectionPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isInjectionPassed = true;
                    }

                    break;
                case TypeOfDisease.CUTTING:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // With KNIFE_GOAL at 4, the fourth CUTTING event advances. The flag guard then
                    // blocks any repeat.
                    _scalpel++;
                    if (_scalpel >= KNIFE_GOAL)
                    {
                        if (!_isScalpelPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isScalpelPassed = true;
                    }

                    break;
                case TypeOfDisease.STONES:
                    _toothStoneCleaned++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // == fires only on event 306. The first-part check compares this counter with
                    // SMALL_STEP_GOAL, which holds the same value.
                    if (_toothStoneCleaned == STONES_GOAL)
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
                        // As with DIRT, PlayerProgressUpdated goes out only at the goal. The other
                        // counted steps send it on every event.
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.TAMPON_ACTION:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    _tampon++;
                    // The 160th tampon event sets _isCottonPassed, which is half of the fifth-part
                    // condition.
                    if (_tampon >= TAMPON_GOAL)
                    {
                        if (!_isCottonPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isCottonPassed = true;
                    }

                    break;
                case TypeOfDisease.SCAR:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    _scar++;
                    if (_scar >= SCAR_GOAL)
                    {
                        // SCAR advances the game phase but, unlike the other steps, does not call
                        // _progress.SetNextState.
                        if (!_isScarCured) SetNextGamePhase();

                        _isScarCured = true;
                    }

                    break;
            }

            // Runs after every call, including types with no case, so the parts are judged on the
            // counter just updated.
            CheckFinishingPart();
        }

        /// <summary>
        /// Only the first unpassed part is tested before returning. If cotton and scar finish
        /// before the scalpel step, the fifth part is still marked only on the event after the
        /// fourth part passes.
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
                    // PhaseEnded is sent only by the second and third parts, with 2 and 3. The
                    // other parts send only SetReadyToChangeState.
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
                    _gamePage.PhaseEnded(3);
                }

                return;
            }

            if (!_isFourthPartPassed)
            {
                if (CheckFourthPartStatus())
                {
                    _isFourthPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }

                return;
            }

            if (!_isFifthPartPassed)
            {
                if (CheckFifthPartStatus())
                {
                    _isFifthPartPassed = true;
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
            // The first part needs brushing, stone cleaning and whitening at 306 events each.
            if (_cleanTeethCounter >= TOOTHBRUSH_STEP_GOAL && _toothStoneCleaned >= SMALL_STEP_GOAL &&
                _cleaningProcedure >= SMALL_STEP_GOAL)
                return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckSecondPartStatus()
        {
            if (_isRentgenPassed) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckThirdPartStatus()
        {
            if (_isInjectionPassed) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckFourthPartStatus()
        {
            if (_isScalpelPassed) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckFifthPartStatus()
        {
            // The fifth part needs both the cotton flag and the scar flag.
            if (_isCottonPassed && _isScarCured) return true;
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
