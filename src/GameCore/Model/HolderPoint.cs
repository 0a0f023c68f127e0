using UnityEngine;

namespace GameCore.Model
{
    /// <summary>
    /// Точка для размещения объекта
    /// </summary>
    public class HolderPoint
    {
        public HolderPoint(Transform point, int index)
        {
            Point = point;
            Index = index;
        }

        /// <summary>
        /// Трансформ точки
        /// </summary>
        public Transform Point { get; private set; }

        /// <summary>
        /// Порядковый номер точки
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Флаг занятости точки
        /// </summary>
        public bool IsBusy { get; set; }
    }
}
