using GameData.Enumerators;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера игрока
    /// </summary>
    public interface IPlayerManager
    {
        /// <summary>
        /// Выбор живности для лечения
        /// </summary>
        void ChooseAnimal(AnimalTypes type);

        /// <summary>
        /// Живность вылечена
        /// </summary>
        void HealAnimal();
    }
}
