using System.Collections.Generic;
using GameApp;
using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс контроллера прогресса
    /// </summary>
    public class BaseProgressManager : IManager, IPlayerProgressManager
    {
        /// <summary>
        /// Текущий прогресс
        /// </summary>
        private int _currentProgress;

        /// <summary>
        /// Максимальный прогресс
        /// </summary>
        private int _maxProgress;

        /// <summary>
        /// Текущий этап
        /// </summary>
        private int _currentState;

        /// <summary>
        /// Параметры состояний
        /// </summary>
        protected List<ProgressData> stateData;

        /// <summary>
        /// Скорость движения прогресс бара
        /// </summary>
        private float _barSpeed = 3f;

        /// <summary>
        /// Значение для анимации изменения прогресс бара
        /// </summary>
        private float _valueForMotion;

        /// <summary>
        /// Папка с иконками инструментов
        /// </summary>
        private const string TOOLS_FOLDER = "ToolsIcons/";

        /// <summary>
        /// Контрол полоски ProgressBar
        /// </summary>
        private Transform _block;

        /// <summary>
        /// Контрол View ProgressBar
        /// </summary>
        private Transform _progressView;

        /// <summary>
        /// Изображение текущего инструмента
        /// </summary>
        private SpriteRenderer _iconOfTool;

        /// <summary>
        /// Флаг верного выбранного инструмента
        /// </summary>
        private bool _isCorrectTool;

        /// <summary>
        /// Таймер
        /// </summary>
        private ITimerManager _timer;

        /// <summary>
        /// Полученный объект для определения текущего состояния
        /// </summary>
        private GameObject _targetTool;

        /// <summary>
        /// Рамка-анимация для изображения текущего инструмента
        /// </summary>
        private Animator _iconAnimation;

        /// <summary>
        /// Текущее время
        /// </summary>
        private float _currentTime;

        /// <summary>
        /// Таймаут времени
        /// </summary>
        private float _coolDownTimer = 8f;

        /// <summary>
        /// Страница игры
        /// </summary>
        private IGamepageFunctionality _gamepage;

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        #region IManager members

        /// <summary>
        /// Метод инициализации, вызываемый менеджером по ИО при инициализации игры. 
        /// Инициализирует поля класса и изменяет состояние на "Прогрузившийся" 
        /// </summary>
        public void Init()
        {
            // Needs a scene object named "Game" with the ProgressBarHolder/ProgressBar hierarchy
            // below it, and any missing child makes these lookups throw.
            Transform game = GameObject.Find("Game").transform;
            _block = game.Find("ProgressBarHolder").Find("ProgressBar");
            var icon = _block.Find("progressIconBg");
            _iconOfTool = icon.Find("Icon").GetComponent<SpriteRenderer>();
            _progressView = _block.Find("progressBar_value");
            stateData = new List<ProgressData>();
            // Subclasses fill stateData here. It must end up with at least one entry, because
            // state 0 is read right after.
            ActivateGameStates();
            _iconOfTool.sprite = Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);

            _maxProgress = stateData[_currentState].Goal;
            // _timer is only assigned here, so UpdateProgress and SetNextState must not run before
            // Init.
            _timer = Game.Instance.GetManager<ITimerManager>();

            _iconAnimation = icon.GetComponent<Animator>();
            IsInited = true;
        }

        /// <summary>
        /// Метод обновления
        /// </summary>
        public void Update()
        {
            // Idle time grows only while the held tool is not the one the current state asks for.
            if (!_isCorrectTool)
                _currentTime += Time.deltaTime;
           
            // More than 8 seconds without the right tool plays the hint animation on the tool
            // icon.
            if (_coolDownTimer < _currentTime)
            {
                // States without an icon path have no tool, so nothing is hinted.
                if (stateData[_currentState].IconPath == string.Empty)
                    return;

                if (_iconAnimation != null)
                {
                    C_Audio.f_PlayOneShot(7);
                    _iconAnimation.SetTrigger("PlayAnim");
                    // Subtracting instead of zeroing repeats the hint every 8 seconds. At 8.02 s
                    // the count drops to 0.02 s and keeps running.
                    _currentTime -= _coolDownTimer;
                }
                
            }
            
        }

        #endregion

        #region IPlayerProgressManager Members

        /// <summary>
        /// Метод обновления прогресса игрока по типу игры и прогрессу
        /// </summary>
        public void UpdateProgress()
        {
            _currentProgress++;
            ReDrawProgress();
        }

        private void ReDrawProgress()
        {
            // Steps past the goal keep the bar full instead of stretching it beyond 1.
            if (_currentProgress > _maxProgress)
            {
                _valueForMotion = 1f;
            }
            else
            {
                // 153 of 306 steps gives a fill of 0.5. Every goal set by the subclasses is at
                // least 1.
                _valueForMotion = (float) _currentProgress / _maxProgress;
            }

            // Restarting the motion timer keeps one animation running however fast steps arrive,
            // and the bar simply retargets.
            _timer.StopTimer(ProgressMotion);
            _timer.AddTimer(ProgressMotion, null, 0.01f, true);
        }

        /// <summary>
        /// Переключение состояния устройства
        /// </summary>
        public void SetNextState()
        {
            // The state change waits one second. A second call within that second restarts the
            // wait, so only one change happens.
            _timer.StopTimer(ChangeStateTimer);
            _timer.AddTimer(ChangeStateTimer, null, 1f, false);
        }

        /// <summary>
        /// Смена состояния
        /// </summary>
        private void ChangeStateTimer(object obj)
        {
            _currentProgress = 0;
            // On the last state the index stays put, but progress has still been reset.
            if (_currentState + 1 >= stateData.Count)
                return;

            _currentState++;
            // Progress is zero here, so the bar drains to empty and ProgressMotion then shows the
            // new state's icon.
            ReDrawProgress();

            // Only state 1 swaps its icon immediately. The other states get theirs once the
            // drained bar reaches zero.
            if (_currentState == 1)
            {
                _iconOfTool.sprite =
                    Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);
            }

            _maxProgress = stateData[_currentState].Goal;
        }

        /// <summary>
        /// Метод заполняющий состояния
        /// </summary>
        protected virtual void ActivateGameStates()
        {
        }

        /// <summary>
        /// Делегат анимации падения и статичности прогресс бара
        /// </summary>
        /// <param name="obj"></param>
        private void ProgressMotion(object obj)
        {
            // Each tick moves the bar at most deltaTime * 3, so a full 0 to 1 sweep takes at least
            // a third of a second.
            _progressView.localScale = Vector3.MoveTowards(_progressView.localScale, new Vector3(_valueForMotion, 1, 1),
                Time.deltaTime * _barSpeed);
            // A non-zero target only occurs while filling. Within 0.01 below it the bar snaps to
            // the exact value and the timer stops.
            if (_valueForMotion != 0f)
            {
                if (_progressView.localScale.x >= _valueForMotion - 0.01)
                {
                    _progressView.localScale = new Vector3(_valueForMotion, 1, 1);
                    _timer.StopTimer(ProgressMotion);
                }
            }
            else
            {
                // A zero target only comes from a state change, so reaching empty completes the
                // switch.
                if (_progressView.localScale.x <= _valueForMotion + 0.01)
                {
                    // Fetched on first use. The current page must implement IGamepageFunctionality
                    // by this point.
                    if (_gamepage == null)
                        _gamepage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;

                    _progressView.localScale = new Vector3(_valueForMotion, 1, 1);
                    _timer.StopTimer(ProgressMotion);
                    _iconOfTool.sprite =
                        Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);
                    _gamepage.SetToolUsage(stateData[_currentState].IconPath);
                    // Setting idle time to exactly the timeout makes the hint play on the next
                    // frame unless the right tool is already held.
                    _currentTime = _coolDownTimer;
                }
            }
        }

        /// <summary>
        /// Отключение слушателей инструментов
        /// </summary>
        public virtual void DeactivateListeners()
        {
            
        }
        
        /// <summary>
        /// Копирование объекта перемещения
        /// </summary>
        public void SetTargetObject(GameObject obj)
        {
            _targetTool = obj;
            // Releasing the tool leaves the idle count running from where it was.
            if (obj == null)
            {
                _isCorrectTool = false;
                return;
            }

            // A tool counts as right when its object name equals the icon name of the current
            // state.
            if (obj.name == stateData[_currentState].IconPath)
            {
                _isCorrectTool = true;
                _currentTime = 0f;
                return;
            }

            _isCorrectTool = false;
            // A wrong tool restarts the idle count, so the hint waits another 8 seconds.
            _currentTime = 0f;
        }

        #endregion

        #region IManager members

        /// <summary>
        /// Деинициализация менеджера.
        /// </summary>
        public void Deactivate()
        {
            IsInited = false;
        }

        #endregion
    }
}
