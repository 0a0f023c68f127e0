namespace GameCore.Managers
{
    /// <summary>
    /// Параметры состояния прогресса
    /// </summary>
    public class ProgressData
    {
        public ProgressData(string iconPath, int goal)
        {
            IconPath = iconPath;
            Goal = goal;
        }

        /// <summary>
        /// Имя иконки инструмента; пустая строка - состояние между частями лечения
        /// </summary>
        public string IconPath { get; private set; }

        /// <summary>
        /// Цель прогресса состояния
        /// </summary>
        public int Goal { get; private set; }
    }
}
