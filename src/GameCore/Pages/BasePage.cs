namespace GameCore.Pages
{
    /// <summary>
    /// Базовый класс страницы сцены
    /// </summary>
    public class BasePage
    {
        /// <summary>
        /// Обновление страницы каждый кадр
        /// </summary>
        public virtual void Update()
        {
        }
    }
}
