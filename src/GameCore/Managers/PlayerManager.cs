using System.Collections.Generic;
using GameData.Enumerators;
using UnityEngine;

namespace GameCore.Managers
{
    /// <summary>
    /// Класс менеджер игрока, управляющий очередью живности для лечения
    /// </summary>
    public class PlayerManager : IManager, IPlayerManager
    {
        /// <summary>
        /// Текущая живность, подлежащая лечению
        /// </summary>
        private AnimalTypes animalToHeal;

        /// <summary>
        /// Очередь оставшейся живности 
        /// </summary>
        private List<AnimalTypes> _animalsQueue;

        #region IManager members

        /// <summary>
        /// Метод инициализации, вызываемый менеджером по ИО при инициализации игры. Инициализирует поля класса и изменяет состояние на "Прогрузившийся" 
        /// </summary>
        public void Init()
        {
            _animalsQueue = new List<AnimalTypes>();
            FillQueueRandomly();
        }

        /// <summary>
        /// Метод, отвечающий за обновление игры в потоке Apps
        /// </summary>
        public void Update()
        {
        }

        private void FillQueueRandomly()
        {
            // The int overload of Random.Range excludes 4, so values are 0 to 3. The loop ends
            // only because all four can be drawn, and a count above 4 would never finish.
            while (_animalsQueue.Count != 4)
            {
                var value = (AnimalTypes) UnityEngine.Random.Range(0, 4);
                if (!_animalsQueue.Contains(value))
                    _animalsQueue.Add(value);
            }
        }

        public void HealAnimal()
        {
            // Moves the chosen animal to the back. An animal not in the list is simply appended,
            // which grows the list.
            _animalsQueue.Remove(animalToHeal);
            _animalsQueue.Add(animalToHeal);
        }

        public List<AnimalTypes> GetAnimals()
        {
            // Returns the live list, so callers see later reorders.
            return _animalsQueue;
        }

        public void RandomizeQueue()
        {
            // Clearing reuses the same list, so references from GetAnimals see the new order.
            _animalsQueue.Clear();
            FillQueueRandomly();
        }

        public void ChooseAnimal(AnimalTypes type)
        {
            animalToHeal = type;
        }

        /// <summary>
        /// Флаг состояния инициализации
        /// </summary>
        public bool IsInited { get; set; }

        /// <summary>
        /// Деинициализация менеджера
        /// </summary>
        public void Deactivate()
        {

        }

        #endregion IManager members
    }
}
