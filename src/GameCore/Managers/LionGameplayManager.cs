/*
 * Counts treatment events for a seven-phase sequence grouped into four parts. Every handled event
 * calls _progress.UpdateProgress and bumps its counter. When the counter is at or past its goal,
 * the case calls SetNextGamePhase and _progress.SetNextState. CheckFinishingPart then tests the
 * parts in strict order and signals the game page through SetReadyToChangeState and PhaseEnded.
 * Init fills _gamePhases and fetches the progress manager and page before raising IsInited.
 */
using GameApp;
using GameData.Enumerators;
using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс менеджер гамеплея, предоставляющий общие методы и поля для работы с игрой
    /// </summary>
    public class LionGameplayManager : BaseGameplayManager, IGameplayManager
    {
        /// <summary>
        /// Количество игровых объектов, чью обработку необходимо закончить для начала следущего игрового этапа
        /// </summary>
        private const int CREAM_GOAL = 2;

        private const int GOAL_COUNT = 3;
        private const int SMALL_STEP_GOAL = 306;
        private const int SMALLEST_STEP_GOAL = 202;
        /// <summary>
        /// These are the counts that the matching cases and part checks compare against. For
        /// example, the eighth TEETH_PULLING event meets PULLING_TEETH_GOAL, and the 68th SYRINGE
        /// event meets SYRINGE_GOAL.
        /// </summary>
        private const int SYRINGE_GOAL = 68;
        private const int PULLING_TEETH_GOAL = 8;
        private const int CHANGE_TEETH_GOAL_COUNT = 4;
        private const int POLISHING_GOAL = 502;

        /// <summary>
        /// Переменные отчета определенных действий под воздействием инструмента
        /// </summary>
        private int _cleanTeethCounter;

        /// <summary>
        /// Match each counter to its event by the switch below: _dentClipsDone counts
        /// TEETH_PULLING, _toothSet counts IMPLANT_SETTING, and _creamCovered counts
        /// CRACK_CREAMING.
        /// </summary>
        private int _rubbishCleaned;
        private int _injectionDone;
        private int _dentClipsDone;
        private int _toothSet;
        private int _creamCovered;
        private int _polishingDone;

        /// <summary>
        /// Переменные определения окончания этапов
        /// </summary>
        private bool _isFirstPartPassed;

        /// <summary>
        /// Part gates. CheckFinishingPart sets each one once, and nothing in this class clears
        /// them.
        /// </summary>
        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;
        private bool _isFourthPartPassed;

        /// <summary>
        /// Интерфейс игровой страницы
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
            // Seven phases, one for each case in UpdatePlayerProgress that calls SetNextGamePhase.
            _gamePhases = new[]
            {
                GamePhases.PINCET, GamePhases.TOOTH_BRUSH, GamePhases.INJECTION,
                GamePhases.DENT_CLIP, GamePhases.SETTING_TOOTH, GamePhases.COVERING_CREAM,
                GamePhases.POLISHING
            };
        }

        /// <summary>
        /// Метод обновления счетчика прогресса по игре
        /// </summary>
        /// <param name="type">Перечисление с типом болезни</param>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            // Every case tests with >=, so its condition holds for the event that reaches the goal
            // and for each later event of the same type.
            switch (type)
            {
                case TypeOfDisease.DIRT:
                    _cleanTeethCounter++;
                    _progress.UpdateProgress();
                    if (_cleanTeethCounter >= SMALL_STEP_GOAL)
                    {
                        // For DIRT and POLISHING, PlayerProgressUpdated is sent only when the goal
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
                case TypeOfDisease.SYRINGE:
                    _injectionDone++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // The 68th injection event meets SYRINGE_GOAL. That count is also half of the
                    // second-part condition.
                    if (_injectionDone >= SYRINGE_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.TEETH_PULLING:
                    _dentClipsDone++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_dentClipsDone >= PULLING_TEETH_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                case TypeOfDisease.IMPLANT_SETTING:
                    _toothSet++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_toothSet >= CHANGE_TEETH_GOAL_COUNT)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;

                // Two creaming events meet CREAM_GOAL. No part check reads _creamCovered, so this
                // step affects phases and the bar but no part.
                case TypeOfDisease.CRACK_CREAMING:
                    _creamCovered++;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_creamCovered >= CREAM_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                // The goal is 502 polishing events, the largest count here. It alone decides the
                // fourth part.
                case TypeOfDisease.POLISHING:
                    _polishingDone++;
                    _progress.UpdateProgress();
                    if (_polishingDone >= POLISHING_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
            }

            // Runs after every call, so the parts are judged on the counter just updated.
            CheckFinishingPart();
        }

        /// <summary>
        /// Only the first unpassed part is tested before returning. If polishing is already
        /// complete when the third part passes, the fourth part is marked on the next event.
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

                return;
            }

            if (!_isFourthPartPassed)
            {
                if (CheckFourthPartStatus())
                {
                    _isFourthPartPassed = true;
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
            // The second part needs 68 injections and 8 pulling events.
            if (_injectionDone >= SYRINGE_GOAL && _dentClipsDone >= PULLING_TEETH_GOAL) return true;

            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckThirdPartStatus()
        {
            // The third part is done after four implant events.
            if (_toothSet >= CHANGE_TEETH_GOAL_COUNT) return true;
            return false;
        }

        /// <summary>
        /// Проверка окончательного состояния этапа
        /// </summary>
        /// <returns></returns>
        private bool CheckFourthPartStatus()
        {
            // The fourth part is done after 502 polishing events.
            if (_polishingDone >= POLISHING_GOAL) return true;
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
