using System.Collections.Generic;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Хранит начальные позиции инструментов (дочерних объектов) по их именам
    /// </summary>
    public class PositionHolder : MonoBehaviour
    {
        /// <summary>
        /// Начальные локальные позиции инструментов по именам
        /// </summary>
        private static readonly Dictionary<string, Vector3> _positions = new Dictionary<string, Vector3>();

        private void Awake()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                _positions[child.name] = child.localPosition;
            }
        }

        /// <summary>
        /// Начальная позиция инструмента по имени
        /// </summary>
        public static Vector3 GetPositionByName(string name)
        {
            return _positions[name];
        }
    }
}
