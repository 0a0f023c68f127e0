/*
 * Plays animal treatments through text commands that load a scene, advance frames, report work on
 * a state and press or release objects, then checks what the game shows and prints. The Treatments
 * table feeds both the per-scene theory and the queue test, which picks the row for whichever
 * animal the choose scene shows first. Treat checks the tool icon after each report and optionally
 * puts the last tool back. The tests then assert on its output, the progress bar scale, sound
 * lines or the order of animals in the player manager.
 */
using System.Linq;
using GameApp;
using GameCore.Managers;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class TreatmentTests
    {
        /// <summary>
        /// The sprite field of this object names the tool the treatment currently expects.
        /// </summary>
        private const string ICON = "Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon";

        /// <summary>
        /// Each animal's treatment: the first tool, then for each report the tool shown next (work past a
        /// goal moves nothing on); after the last report the named tool is put back (or the manager ends
        /// the treatment itself).
        /// </summary>
        public static readonly TheoryData<string, string, string, string> Treatments = new TheoryData<string, string, string, string>
        {
            { "CROCODILE_SCENE", "Toothbrush",
                "DIRT 306>Pincet|RABBISH 3>Zond|CARIES_PART_1 9>AirToolDragger|AIR_TOOL 1>Bormachine|CARIES_PART_2 306>PlombaTool|CARIES_PART_3 9>LaserTool|CARIES_PART_4 306>none", "LaserTool" },
            { "GIPPO_SCENE", "Toothbrush_Gippo",
                "DIRT 306>Ultraviolettool|WHITING 306>StoneTool|WHITING 1>StoneTool|STONES 306>XrayScreen|STONES 1>XrayScreen|PHLUS_SCAN 1>Syringe|SYRINGE 19>Knife|CUTTING 4>Tampon|TAMPON_ACTION 160>Spray|SCAR 125>Spray", "Spray" },
            { "GORILLA_SCENE", "Pincet",
                "RABBISH 3>Toothbrush_Gorilla|DIRT 306>Ultraviolettool|WHITING 306>StoneTool|WHITING 1>StoneTool|STONES 306>Breckets|STONES 1>Breckets|BRECKETS 12>", null },
            { "LION_SCENE", "Pincet",
                "RABBISH 3>Toothbrush_Lion|DIRT 306>Syringe|SYRINGE 68>DentClip|TEETH_PULLING 8>NewTooth|IMPLANT_SETTING 4>CreamTool|CRACK_CREAMING 2>PolishingMachine|POLISHING 502>none|POLISHING 1>none", "PolishingMachine" },
        };

        /// <summary>Plays the treatment of the loaded animal scene and returns what its end printed.</summary>
        private static string Treat(string firstTool, string steps, string lastTool)
        {
            Run("frames 100");
            Assert.Equal(firstTool, Field(Show(ICON), "sprite"));
            var output = "";
            // A step such as "DIRT 306>Pincet" reports 306 on DIRT and then expects the Pincet
            // icon; an empty part after '>' (the gorilla's last step) skips the icon check.
            foreach (var step in steps.Split('|').Select(step => step.Split('>')))
            {
                // Output is overwritten on each step, so only the last step's output reaches the
                // end checks and the caller.
                output = Run("report " + step[0], "frames 200");
                Assert.DoesNotContain("[exception]", output);
                if (step[1] != "")
                    Assert.Equal(step[1], Field(Show(ICON), "sprite"));
            }
            if (lastTool != null)
            {
                // When a tool must still be put back, the last report alone must not have switched
                // scene yet.
                Assert.DoesNotContain("[scene]", output);
                output = Run("down Tools/" + lastTool, "up");
            }
            return output;
        }

        [Theory]
        [MemberData(nameof(Treatments))]
        public void TreatmentShowsEachToolAndEndsInTheChooseScene(string scene, string firstTool, string steps, string lastTool)
        {
            Run("scene " + scene);

            // The switch appears in the last report's output when lastTool is null, otherwise in
            // the output of the tool release.
            Assert.Contains("[scene] CHOOSE_SCENE", Treat(firstTool, steps, lastTool));
        }

        [Fact]
        public void HealedAnimalGoesToTheBackOfTheQueueAndIsReplacedOnTheChooseScene()
        {
            Run("scene CHOOSE_SCENE");
            var shown = ShownAnimals();
            var animal = shown.First();
            // An animal shown as "Crocodile" maps to the "CROCODILE_SCENE" row; First throws if no
            // row matches.
            var treatment = Treatments.Select(row => row.ToArray()).First(row => (string) row[0] == animal.ToUpper() + "_SCENE");
            Run("down Animals/" + animal, "up");

            Treat((string) treatment[1], (string) treatment[2], (string) treatment[3]);

            var players = (PlayerManager) Game.Instance.GetManager<IPlayerManager>();
            // The healed animal must now be last in the player manager's list.
            Assert.Equal(animal.ToUpper(), players.GetAnimals().Last().ToString());
            Run("frames 1");
            var shownNow = ShownAnimals();
            // Two animals are shown: the healed one is gone, and the one shown last before the
            // treatment is still among them.
            Assert.Equal(2, shownNow.Length);
            Assert.DoesNotContain(animal, shownNow);
            Assert.Contains(shown.Last(), shownNow);
        }

        [Fact]
        public void ProgressBarFollowsReportsAndFallsBackOnANewState()
        {
            Run("scene CROCODILE_SCENE", "frames 100", "report DIRT 153", "frames 30");
            // 153 of the 306 DIRT work from the treatment table gives half the bar, compared to
            // two decimal places.
            Assert.Equal(0.5f, X("progressBar_value", "scale"), 2);

            Run("report DIRT 153", "frames 30");
            Assert.Equal(1f, X("progressBar_value", "scale"), 2);

            Run("frames 100");
            // Once the state is complete, 100 more frames move the treatment on and the bar
            // restarts empty.
            Assert.Equal(0f, X("progressBar_value", "scale"), 2);
        }

        [Fact]
        public void IconHintPlaysAfterEightSecondsWithoutTheRightTool()
        {
            Run("scene CROCODILE_SCENE", "frames 100");
            Assert.Contains("PlayAnim", Field(Show("progressIconBg"), "triggers"));

            Assert.Contains("[sound] clip 7", Run("frames 490"));
            // Holding the expected tool keeps the hint silent even over 600 frames.
            Assert.DoesNotContain("[sound] clip 7", Run("down Tools/Toothbrush", "frames 600"));
            Run("up", "frames 60");
            // Holding a tool the step does not expect does not stop the hint from playing.
            Assert.Contains("[sound] clip 7", Run("down Tools/Pincet", "frames 490"));
            Run("up", "frames 60");
        }
    }
}
