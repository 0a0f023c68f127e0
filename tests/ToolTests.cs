/*
 * Drives the tools, the camera and some game parts of the animal scenes through the shared
 * in-process game, mostly with host commands. "down" presses on an object or a point, "move" moves
 * the held pointer in world units, "up" releases it and "frames" lets time pass. "touch" and
 * "untouch" start and end a contact between two objects. Results are read from "show" lines with
 * Field and X. For the bin, AlfaController and PlayerManager, the test calls the game's objects
 * directly. Each test loads its scene first, since the game carries on from the previous test.
 */
using System.Linq;
using GameApp;
using GameCore.Managers;
using GameData.Enumerators;
using GameUtilits;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class ToolTests
    {
        [Fact]
        public void DraggedToolFollowsThePointerAndGlidesBackToItsPlace()
        {
            // The frames let the scene's opening steps run before the tool's resting x is read.
            Run("scene CROCODILE_SCENE", "frames 100");
            float home = X("Tools/PlombaTool");

            var pressed = Run("down Tools/PlombaTool");
            // Pressing plays clip 9 and puts the tool in its held pose: tilted 143 degrees about
            // z, scaled 0.8 and at sorting order -10.
            Assert.Contains("[sound] clip 9", pressed);
            var held = Show("Tools/PlombaTool");
            Assert.Equal("(0.00, 0.00, 143.00)", Field(held, "euler"));
            Assert.Equal("(0.80, 0.80, 0.80)", Field(held, "scale"));
            Assert.Equal("-10", Field(held, "order"));

            Run("move 1 1", "frames 60");
            // After the frames the tool stands exactly on the pointer, so move takes world
            // coordinates.
            Assert.Equal("(1.00, 1.00, 0.00)", Field(Show("Tools/PlombaTool"), "position"));

            Run("up");
            // Just after release the tool is still away from home, so it glides rather than jumps.
            // Clip 10 plays on the way back, and at rest the tool is scaled 0.7 at order -5.
            Assert.NotEqual(home, X("Tools/PlombaTool"), 2);
            var back = Run("frames 60");
            Assert.Contains("[sound] clip 10", back);
            var rest = Show("Tools/PlombaTool");
            Assert.Equal(home, X("Tools/PlombaTool"), 3);
            Assert.Equal("(0.70, 0.70, 1.00)", Field(rest, "scale"));
            Assert.Equal("-5", Field(rest, "order"));
        }

        [Fact]
        public void ToolReleasedStraightLeftOfItsPlaceGlidesBackOverSeveralFrames()
        {
            Run("scene CROCODILE_SCENE", "frames 100");
            float home = X("Tools/Pincet");

            // The pointer ends 2 left of the home x and at y -3; only x is checked.
            Run("down Tools/Pincet", $"move {home - 2} -3", "frames 60", "up");

            // Right after release the tool is still more than 0.5 left of home, and ten more
            // frames bring it back.
            Assert.True(X("Tools/Pincet") < home - 0.5f);
            Run("frames 10");
            Assert.Equal(home, X("Tools/Pincet"), 3);
        }

        [Fact]
        public void SubclassesChangeTheirPartsWhileDragged()
        {
            Run("scene CROCODILE_SCENE", "frames 100", "down Tools/Bormachine");
            // Each part's order is read from its own show line. The drill's BorRotation is -11
            // held and -6 at rest, and the laser beam shows only while held. DentClip's two front
            // parts swap which one has the higher order.
            Assert.Equal("-11", Field(Show("Tools/Bormachine/BorRotation"), "order"));
            Run("up");
            Assert.Equal("-6", Field(Show("Tools/Bormachine/BorRotation"), "order"));

            Run("down Tools/LaserTool");
            Assert.Equal("True", Field(Show("Tools/LaserTool/LaserBeen"), "active"));
            Run("up");
            Assert.Equal("False", Field(Show("Tools/LaserTool/LaserBeen"), "active"));

            Run("scene LION_SCENE", "frames 100", "down Tools/DentClip");
            Assert.Equal("-9", Field(Show("Tools/DentClip/Structure/FrontPart1"), "order"));
            Assert.Equal("-4", Field(Show("Tools/DentClip/Structure/FrontPart2"), "order"));
            Run("up");
            Assert.Equal("-4", Field(Show("Tools/DentClip/Structure/FrontPart1"), "order"));
            Assert.Equal("-6", Field(Show("Tools/DentClip/Structure/FrontPart2"), "order"));
        }

        [Fact]
        public void AirToolStaysInItsBoxAndReportsAirOnlyWhenTouching()
        {
            // With the pointer at (9, 4) the tool stops at (5, -3), and with the pointer at (-9,
            // 4) it stops at (-1, -3). So its x is kept between -1 and 5 and its y no higher than
            // -3. Releasing without touching the probe plays no clip 8.
            Run("scene CROCODILE_SCENE", "frames 100", "down Tools/AirToolDragger", "move 9 4", "frames 5");
            Assert.Equal("(5.00, -3.00, 0.00)", Field(Show("Tools/AirToolDragger"), "position"));
            Run("move -9 4", "frames 5");
            Assert.Equal("(-1.00, -3.00, 0.00)", Field(Show("Tools/AirToolDragger"), "position"));
            Assert.DoesNotContain("[sound] clip 8", Run("up", "frames 60"));

            // The gameplay manager is read straight from the in-process game. Touching AirTool
            // against the Zond and then releasing plays clip 8 and leaves the phase at PINCET. The
            // untouch ends the contact before later tests.
            var game = Game.Instance.GetManager<IGameplayManager>();
            Run("down Tools/AirToolDragger", "move 2 -3", "touch Tools/AirToolDragger/AirTool Tools/Zond");
            Assert.Contains("[sound] clip 8", Run("up"));
            Assert.Equal(GamePhases.PINCET, game.GetCurrentGameState());
            Run("untouch Tools/AirToolDragger/AirTool Tools/Zond", "frames 60");
        }

        [Fact]
        public void XrayScreenStaysWhereItIsDropped()
        {
            // Unlike the other tools, the X-ray screen keeps its dropped position (2, 1) after 60
            // more frames.
            Run("scene GIPPO_SCENE", "frames 100", "down Tools/XrayScreen", "move 2 1", "frames 60", "up", "frames 60");

            Assert.Equal("(2.00, 1.00, 0.00)", Field(Show("Tools/XrayScreen"), "position"));
        }

        [Fact]
        public void DraggingEmptySpacePansTheCameraInsideTheRoomButNotWhileAToolIsHeld()
        {
            Run("scene CROCODILE_SCENE", "frames 200");
            float start = X("Main Camera");

            // Dragging empty space moves the camera the opposite way: a pointer moved 3 left moves
            // it 3 right.
            Run("down 0 0", "move -3 0", "frames 60");
            Assert.Equal(start + 3, X("Main Camera"), 1);
            Run("move -20 0", "frames 120", "up");
            // A far drag stops the camera at 14 - 5 × 1920 / 1080 - 0.1 ≈ 5.01. That is x 14, less
            // half the view width, less 0.1.
            Assert.Equal(14 - 5f * 1920 / 1080 - 0.1f, X("Main Camera"), 1);

            float right = X("Main Camera");
            // With a tool held, the same kind of drag leaves the camera where it was.
            Run("down Tools/LaserTool", "move -3 -3", "frames 60", "up", "frames 60");
            Assert.Equal(right, X("Main Camera"), 3);
        }

        [Fact]
        public void ScrollTowardTheNextToolPausesWhilePressed()
        {
            // At frame 63 the camera is partway along its scroll, between 0 and -4.9.
            Run("scene CROCODILE_SCENE", "frames 63");
            float scrolling = X("Main Camera");
            Assert.True(scrolling < 0 && scrolling > -4.9f);

            // Holding the pointer freezes the scroll. After release the camera ends on the
            // toothbrush's x.
            Run("down 0 0", "frames 60");
            Assert.Equal(scrolling, X("Main Camera"), 2);
            Run("up", "frames 60");
            Assert.Equal(X("Tools/Toothbrush"), X("Main Camera"), 1);
        }

        [Fact]
        public void BackAndNextButtonsLeaveForTheChooseScene()
        {
            // The back button acts on release, while the next button acts already on press. The
            // last up releases the pointer, because the stub's Input keeps a pressed button held
            // until released.
            Assert.Contains("[scene] CHOOSE_SCENE", Run("scene GIPPO_SCENE", "down BackButton", "up"));
            Assert.Contains("[scene] CHOOSE_SCENE", Run("scene GIPPO_SCENE", "down NextButton"));
            Run("up");
        }

        [Fact]
        public void ToothShakesUnderTheClipOnlyInTheClipPhaseAndStopsOverTheBadPart()
        {
            // With no reports, the clip's contact with the tooth triggers nothing.
            Run("scene LION_SCENE", "touch Teeth/Tooth Tools/DentClip/CollisionObject", "frames 2");
            Assert.Equal("[]", Field(Show("Teeth"), "triggers"));
            Run("untouch Teeth/Tooth Tools/DentClip/CollisionObject");

            // After the three reports the same contact triggers StartShake, and touching
            // BadToothPart adds StopShake.
            Run("scene LION_SCENE", "report RABBISH 3", "report DIRT 306", "report SYRINGE 68");
            Run("touch Teeth/Tooth Tools/DentClip/CollisionObject");
            Assert.Equal("[StartShake]", Field(Show("Teeth"), "triggers"));
            Run("touch Tools/DentClip/CollisionObject BadToothPart", "frames 1");
            Assert.Equal("[StartShake,StopShake]", Field(Show("Teeth"), "triggers"));

            // Ending the contact also adds StopShake.
            Run("scene LION_SCENE", "report RABBISH 3", "report DIRT 306", "report SYRINGE 68",
                "touch Teeth/Tooth Tools/DentClip/CollisionObject", "untouch Teeth/Tooth Tools/DentClip/CollisionObject");
            Assert.Equal("[StartShake,StopShake]", Field(Show("Teeth"), "triggers"));
        }

        [Fact]
        public void BinHandsOutFreePointsInChildOrder()
        {
            Run("scene LION_SCENE");
            var bin = GameObject.Find("Bin").GetComponent<BinComponent>();

            // Points are handed out in child order. After BinPoint0 is marked busy the next one is
            // index 1, and three busy points leave none. Clearing then returns the same first
            // point object.
            var first = bin.GetFreePoint();
            first.IsBusy = true;
            Assert.Equal(1, bin.GetFreePoint().Index);
            bin.GetFreePoint().IsBusy = true;
            bin.GetFreePoint().IsBusy = true;
            Assert.Null(bin.GetFreePoint());
            bin.ClearBinHolderPositionData();
            Assert.Same(first, bin.GetFreePoint());
            Assert.Equal("BinPoint0", first.Point.name);
        }

        [Fact]
        public void AlfaControllerFadesStepByStep()
        {
            Run("scene LION_SCENE");
            var sprite = GameObject.Find("Tools/Pincet").GetComponent<SpriteRenderer>();

            // Each call moves the alpha one step and returns true only on the call that finishes.
            // The sequence ends with alpha at 1.
            Assert.False(AlfaController.AlfaIn(sprite));
            Assert.False(AlfaController.AlfaIn(sprite, 0.5f));
            Assert.True(AlfaController.AlfaIn(sprite));
            Assert.False(AlfaController.AlfaOut(sprite, 0.5f));
            Assert.True(AlfaController.AlfaOut(sprite, 0.5f));
            Assert.Equal(1f, sprite.color.a, 3);
        }

        [Fact]
        public void PlayerManagerQueuesTheFourAnimalsAndMovesTheHealedOneBack()
        {
            Run("scene CHOOSE_SCENE");
            var players = (PlayerManager) Game.Instance.GetManager<IPlayerManager>();
            var first = players.GetAnimals().First();

            // The healed animal moves to the back of the queue. Neither healing nor RandomizeQueue
            // loses or repeats any of the four animals.
            players.ChooseAnimal(first);
            players.HealAnimal();
            Assert.Equal(first, players.GetAnimals().Last());
            Assert.Equal(4, players.GetAnimals().Distinct().Count());

            players.RandomizeQueue();
            Assert.Equal(4, players.GetAnimals().Distinct().Count());
        }
    }
}
