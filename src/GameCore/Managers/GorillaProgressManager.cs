/*
 * Lists the gorilla treatment as nine states in order, each a tool name with a goal. Entries with
 * an empty name and a goal of 1 sit between the three treatment parts and at both ends.
 */
namespace GameCore.Managers
{
    /// <summary>
    /// Контроллер прогресса для лечения гориллы
    /// </summary>
    public class GorillaProgressManager : BaseProgressManager
    {
        /// <summary>
        /// Метод заполняющий состояния
        /// </summary>
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Pincet", 3));
            stateData.Add(new ProgressData("Toothbrush_Gorilla", 306));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Ultraviolettool", 306));
            stateData.Add(new ProgressData("StoneTool", 306));
            stateData.Add(new ProgressData(string.Empty, 1));
            // The last part uses a single tool, with a goal of 12.
            stateData.Add(new ProgressData("Breckets", 12));
            stateData.Add(new ProgressData(string.Empty, 1));
        }
    }
}
