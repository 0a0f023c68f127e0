using GameCore.Pages;

namespace GameCore.Managers
{
    /// <summary>
    /// Интерфейс менеджера интерфейса
    /// </summary>
    public interface IUIManager
    {
        /// <summary>
        /// Текущая страница
        /// </summary>
        BasePage GetCurrentPage();
    }
}
