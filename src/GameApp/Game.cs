/*
 * Builds and drives the managers of the current scene. Awake makes the object the static Instance
 * and creates a manager list whose gameplay and progress managers depend on the scene field.
 * Update forwards every frame to each manager in list order, and OnDestroy deactivates them. The
 * player manager is static, so it is created and initialized once and reused by later scenes.
 * Other code reaches managers through GetManager by interface type.
 */
using System.Collections.Generic;
using System.Linq;
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

namespace GameApp
{
    /// <summary>
    /// Корневой объект сцены, создающий и обновляющий менеджеры
    /// </summary>
    public class Game : MonoBehaviour
    {
        /// <summary>
        /// Сцена, в которой находится объект
        /// </summary>
        public GameScene scene;

        /// <summary>
        /// Объект текущей сцены
        /// </summary>
        public static Game Instance;

        /// <summary>
        /// Менеджер игрока, общий для всех сцен
        /// </summary>
        private static PlayerManager _playerManager;

        /// <summary>
        /// Менеджеры сцены
        /// </summary>
        private List<IManager> _managers;

        private void Awake()
        {
            Instance = this;
            // The player manager is created and initialized only the first time; later scenes
            // reuse the same object.
            if (_playerManager == null)
            {
                _playerManager = new PlayerManager();
                _playerManager.Init();
            }

            // List order is update order: timers come first, and the scene's progress and gameplay
            // managers come last.
            _managers = new List<IManager> {new TimerManager(), new GameSceneManager(), _playerManager, new UIManager()};
            switch (scene)
            {
                case GameScene.CROCODILE_SCENE:
                    _managers.Add(new CrocodileProgressManager());
                    _managers.Add(new CrocodileGameplayManager());
                    break;
                case GameScene.GIPPO_SCENE:
                    _managers.Add(new GippoProgressManager());
                    _managers.Add(new GippoGameplayManager());
                    break;
                case GameScene.GORILLA_SCENE:
                    _managers.Add(new GorillaProgressManager());
                    _managers.Add(new GorillaGameplayManager());
                    break;
                case GameScene.LION_SCENE:
                    _managers.Add(new LionProgressManager());
                    _managers.Add(new LionGameplayManager());
                    break;
            }

            // The player manager is skipped here so that it is not initialized again for each
            // scene.
            foreach (var manager in _managers.Where(manager => manager != _playerManager))
                manager.Init();
        }

        private void Update()
        {
            foreach (var manager in _managers)
                manager.Update();
        }

        private void OnDestroy()
        {
            foreach (var manager in _managers)
                manager.Deactivate();
        }

        /// <summary>
        /// Первый менеджер данного типа
        /// </summary>
        public T GetManager<T>()
        {
            // This returns null when no manager has the type. For example, asking for
            // IGameplayManager in CHOOSE_SCENE returns null.
            return _managers.OfType<T>().FirstOrDefault();
        }
    }
}
