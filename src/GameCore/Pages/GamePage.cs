using System;
using GameApp;
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

namespace GameCore.Pages
{
    /// <summary>
    /// Страница лечения живности
    /// </summary>
    public class GamePage : BasePage, IGamepageFunctionality, ICameraFollowFunctionality, IButtonHandler
    {
        /// <summary>
        /// Контроллер прогресса
        /// </summary>
        private readonly IPlayerProgressManager _progress;

        /// <summary>
        /// Перетаскивание камеры
        /// </summary>
        private readonly CameraDrag _cameraDrag;

        /// <summary>
        /// Инструмент, к которому прокручивается камера
        /// </summary>
        private Transform _targetTool;

        /// <summary>
        /// Флаги прокрутки камеры
        /// </summary>
        private bool _isScrolling;

        private bool _isFollowing;

        /// <summary>
        /// Флаг пройденной части лечения
        /// </summary>
        private bool _isReadyToChangeState;

        /// <summary>
        /// Флаг первого обновления
        /// </summary>
        private bool _isStarted;

        public GamePage()
        {
            _progress = Game.Instance.GetManager<IPlayerProgressManager>();
            // Only animal scenes put a CameraDrag on the main camera, so this page needs one.
            _cameraDrag = Camera.main.GetComponent<CameraDrag>();
        }

        public override void Update()
        {
            // The first state is entered here, not in the constructor, so every manager has
            // finished Init first.
            if (!_isStarted)
            {
                _isStarted = true;
                _cameraDrag.IsDragable = true;
                _progress.SetNextState();
            }

            // SwitchFollowPossibility pauses the scroll without forgetting the target.
            if (!_isScrolling || !_isFollowing)
                return;

            var camera = _cameraDrag.transform;
            // Moves a tenth of the gap per 0.01 s of frame time: about 17% per frame at 60 fps.
            // Scrolling ends once within 0.01 of the tool.
            camera.position = Vector3.Lerp(camera.position,
                new Vector3(_targetTool.position.x, camera.position.y, camera.position.z), Time.deltaTime * 10);
            if (Math.Abs(camera.position.x - _targetTool.position.x) < 0.01f)
                _isScrolling = false;
        }

        #region IGamepageFunctionality members

        public void SetPupilsTarget(GameObject target)
        {
            _progress.SetTargetObject(target);
            // Camera dragging is disabled while an object is targeted.
            _cameraDrag.IsDragable = target == null;
        }

        public void PhaseEnded(int phase)
        {
            // Acts once per SetReadyToChangeState(true). It heals the animal and returns to the
            // menu only when no phase remains.
            if (!_isReadyToChangeState)
                return;

            _isReadyToChangeState = false;
            if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() != GamePhases.NONE)
                return;

            Game.Instance.GetManager<IPlayerManager>().HealAnimal();
            Game.Instance.GetManager<ISceneManager>().LoadScene(GameScene.CHOOSE_SCENE);
        }

        public void SetToolUsage(string toolName)
        {
            // An empty name is a break entry from the progress list, not a tool.
            if (toolName == string.Empty)
            {
                if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() != GamePhases.NONE)
                    _progress.SetNextState();
                return;
            }

            // The name must match a scene object.
            _targetTool = GameObject.Find(toolName).transform;
            _isScrolling = true;
            _isFollowing = true;
        }

        public void PlayerProgressUpdated(bool isUpdated)
        {
            if (isUpdated)
                C_Audio.f_PlayOneShot(8);
        }

        public void SetReadyToChangeState(bool isReady)
        {
            _isReadyToChangeState = isReady;
        }

        #endregion

        #region ICameraFollowFunctionality members

        public bool IsScrollingNow()
        {
            return _isScrolling;
        }

        public bool IsFollowing()
        {
            return _isFollowing;
        }

        public void SwitchFollowPossibility()
        {
            _isFollowing = !_isFollowing;
        }

        #endregion

        #region IButtonHandler members

        public void ExecuteButton(GameObject button)
        {
            // Any button on this page leads back to the animal menu.
            Game.Instance.GetManager<ISceneManager>().LoadScene(GameScene.CHOOSE_SCENE);
        }

        #endregion
    }
}
