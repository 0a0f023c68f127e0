/*
 * Lists the lion treatment as twelve states in order, each a tool name with a goal. Five entries
 * with an empty name and a goal of 1 separate the four treatment parts and close both ends.
 */
namespace GameCore.Managers
{
    /// <summary>
    /// Контроллер прогресса для лечения льва
    /// </summary>
    public class LionProgressManager : BaseProgressManager
    {
        /// <summary>
        /// Метод заполняющий состояния
        /// </summary>
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Pincet", 3));
            stateData.Add(new ProgressData("Toothbrush_Lion", 306));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Syringe", 68));
            stateData.Add(new ProgressData("DentClip", 8));
            stateData.Add(new ProgressData(string.Empty, 1));
            // This part uses a single tool, with a goal of 4.
            stateData.Add(new ProgressData("NewTooth", 4));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("CreamTool", 2));
            // PolishingMachine ends the last part before the closing empty state.
            stateData.Add(new ProgressData("PolishingMachine", 502));
            stateData.Add(new ProgressData(string.Empty, 1));
        }
    }
}
