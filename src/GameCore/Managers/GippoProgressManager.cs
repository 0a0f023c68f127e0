/*
 * Fills the thirteen ordered states that the base progress manager advances through, one per
 * SetNextState. Each name is both a sprite under ToolsIcons/ and the object name that
 * SetTargetObject accepts as the right tool.
 */
using GameApp;

namespace GameCore.Managers
{
    /// <summary>
    /// Контроллер прогресса для лечения бегемота
    /// </summary>
    public class GippoProgressManager : BaseProgressManager
    {
        /// <summary>
        /// Метод заполняющий состояния
        /// </summary>
        protected override void ActivateGameStates()
        {
            // Empty-name entries with goal 1 sit between tool states. While one is current, the
            // base Update shows no tool reminder.
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Toothbrush_Gippo", 306));
            stateData.Add(new ProgressData("Ultraviolettool", 306));
            stateData.Add(new ProgressData("StoneTool", 306));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("XrayScreen", 1));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Syringe", 19));
            stateData.Add(new ProgressData("Knife", 4));
            stateData.Add(new ProgressData(string.Empty, 1));
            stateData.Add(new ProgressData("Tampon", 160));
            stateData.Add(new ProgressData("Spray", 125));
            stateData.Add(new ProgressData(string.Empty, 1));
        }
    }
}
