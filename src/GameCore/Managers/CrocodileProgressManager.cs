/*
 * Fills the ordered list that the base progress manager steps through one entry per SetNextState.
 * Each name is both a sprite under ToolsIcons/ and the object name that SetTargetObject accepts as
 * the right tool.
 */
using GameApp;

namespace GameCore.Managers
{
    /// <summary>
    /// Контроллер прогресса для лечения крокодила
    /// </summary>
    public class CrocodileProgressManager : BaseProgressManager
    {
        /// <summary>
        /// Метод заполняющий состояния
        /// </summary>
        protected override void ActivateGameStates()
        {
            // Entries with an empty name have goal 1, and the base Update plays no tool reminder
            // while one is current. Index 0 is the start state that Init loads.
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Toothbrush", 306));
            stateData.Add(new ProgressData("Pincet", 3));
            stateData.Add(new ProgressData("Zond", 9));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("AirToolDragger", 1));
            stateData.Add(new ProgressData("Bormachine", 306));
            stateData.Add(new ProgressData("PlombaTool", 9));
            stateData.Add(new ProgressData("LaserTool", 306));
            stateData.Add(new ProgressData(string.Empty, 1));
        }
    }
}
