/*
 * Checks the start of play. A fresh process shows exactly two of the four animals on its first
 * scene. In the shared game, choosing a shown animal loads that animal's scene and gives the
 * progress bar's icon a sprite. Each animal scene loads and activates Game without a logged
 * exception.
 */
using System.Linq;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstFrameShowsTwoOfTheFourAnimals()
        {
            var output = Start("show Animals/Crocodile\nshow Animals/Gippo\nshow Animals/Gorilla\nshow Animals/Lion\n", android: false);

            Assert.Equal(2, Count(output, "active=True"));
            Assert.Equal(2, Count(output, "active=False"));
        }

        [Fact]
        public void ChoosingAnAnimalLoadsItsSceneAndShowsTheFirstTool()
        {
            Run("scene CHOOSE_SCENE");
            // The test takes whichever animal is shown rather than a fixed one.
            var animal = ShownAnimals().First();

            var output = Run("down Animals/" + animal, "up", "frames 120");

            Assert.Contains("[scene] " + animal.ToUpper() + "_SCENE", output);
            Assert.NotEqual("none", Field(Show("Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon"), "sprite"));
        }

        [Theory]
        [InlineData("CROCODILE_SCENE")]
        [InlineData("GIPPO_SCENE")]
        [InlineData("GORILLA_SCENE")]
        [InlineData("LION_SCENE")]
        public void AnimalSceneLoadsWithoutException(string scene)
        {
            var output = Run("scene " + scene, "frames 10", "show Game");

            Assert.Contains("[scene] " + scene, output);
            Assert.DoesNotContain("[exception]", output);
            Assert.Contains("Game: active=True", output);
        }
    }
}
