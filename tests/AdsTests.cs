/*
 * Checks the ads plugin, the quit dialog, the menu buttons and the native bridge by what the game
 * prints, such as lines tagged "[native]", "[toast]", "[dialog]", "[url]", "[quit]" and
 * "[exception]". Some tests need a clean start, the platform flag or a chosen LANG language. These
 * use Play.Start, which runs the host in a new process and feeds it the command string as input.
 * The rest use Run and Capture on the one in-process game, which was started with --android. That
 * shared game keeps its state between tests, which run one at a time. So several tests first load
 * a scene, and a test that changes a plugin setting sets it back.
 */
using NorraRen;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class AdsTests
    {
        // The IMGUI panel's buttons, in pixels from the top left of the 1920 x 1080 screen.
        private const string INTER_SHOW = "gui 300 100", BANNER_SHOW = "gui 600 100", BANNER_HIDE = "gui 900 100";
        /// <summary>
        /// Each of these is a host command naming a click point. The stub's GUI.Button gives such a
        /// click to the first button whose rectangle holds it and then clears it, so one command
        /// presses at most one button.
        /// </summary>
        private const string REWARD_INIT = "gui 300 300", REWARD_LOAD = "gui 600 300", REWARD_SHOW = "gui 900 300";
        private const string TOAST = "gui 300 700", APP_QUIT = "gui 300 850";

        [Fact]
        public void StartInitialisesThePluginOnceAndKeepsTheManagerAcrossScenes()
        {
            // This is a new process, so the start line counted below belongs to this run alone.
            // Showing ManagerDradetec after the switch to CHOOSE_SCENE checks that it outlived the
            // scene change.
            var output = Start("scene CROCODILE_SCENE\nshow ManagerDradetec\nscene CHOOSE_SCENE\nframes 2\n", android: true);

            Assert.Contains("[native] ads plugin started: inter [test-inter-id] every 3, banner [test-banner-id] at bottom", output);
            Assert.Contains("ManagerDradetec: active=True", output);
            // Count is the number of pieces minus one, so this asks for exactly one plugin start
            // across two scene loads.
            Assert.Equal(1, Count(output, "ads plugin started"));
            Assert.DoesNotContain("[exception]", output);
        }

        [Fact]
        public void OffAndroidThePluginIsSkippedAndTheDialogFails()
        {
            // Without --android nothing reaches the plugin: there is no "[native]" line, the toast
            // button prints nothing, and nothing throws.
            var output = Start("frames 2\n" + INTER_SHOW + "\n" + TOAST + "\n", android: false);
            Assert.DoesNotContain("[native]", output);
            Assert.DoesNotContain("[toast]", output);
            Assert.DoesNotContain("[exception]", output);

            // The quit button is checked in its own process. Off Android it ends in an exception
            // logged in the stub's Debug.LogException form, with the type name and then the
            // message.
            Assert.Contains("[exception] Exception: Java classes are only reachable on Android", Start(APP_QUIT + "\n", android: false));
        }

        [Fact]
        public void PanelButtonsReachThePluginAndTheRewardedVideo()
        {
            // Run uses the shared game, which was started with --android, so each panel button
            // below prints its "[native]", "[toast]" or "[dialog]" line.
            Run("scene CHOOSE_SCENE");
            Assert.Contains("[native] interstitial shown", Run(INTER_SHOW));
            Assert.Contains("[native] banner shown", Run(BANNER_SHOW));
            Assert.Contains("[native] banner hidden", Run(BANNER_HIDE));
            Assert.Contains("[toast] test message (1)", Run(TOAST));
            Assert.Contains("[dialog] Exit the game.", Run(APP_QUIT));

            // Init and load go in one Run, and the loaded event must appear in what the two
            // commands print together.
            Assert.Contains("OnAdLoadedReward event received", Run(REWARD_INIT, REWARD_LOAD));
            var shown = Run(REWARD_SHOW);
            Assert.Contains("OnAdOpeningReward event received", shown);
            Assert.Contains("OnAdStartedReward event received", shown);
            Assert.Contains("OnAdRewardedReward event received for 1 reward", shown);
            Assert.Contains("OnAdClosedReward event received", shown);
            // The last line printed by a show must be a fresh OnAdLoadedReward, so closing the
            // video is followed by loading the next one.
            Assert.EndsWith("OnAdLoadedReward event received", shown.Trim());
        }

        [Fact]
        public void QuitDialogFollowsTheLanguageAndQuitsOnlyOnZero()
        {
            // The stub takes the language from the part of LANG before "_" or ".", so
            // "de_DE.UTF-8" gives German. A result of 0 from the dialog finishes the activity and
            // quits, and "[quit]" is the last thing printed.
            var german = Start(APP_QUIT + "\nsend ManagerDradetec/PopUps f_OnResultPopUps 0\nshow Game\n", android: true, "de_DE.UTF-8");
            Assert.Contains("[dialog] Verlasse das Spiel. | Sind Sie sicher, dass Sie aufhören wollen ? | Hinausgehen | Fortsetzen", german);
            Assert.Contains("[native] activity finished", german);
            Assert.EndsWith("[quit]", german.Trim());

            // "ja" is not in the stub's language table, so systemLanguage is Unknown and the
            // dialog shows the English text.
            Assert.Contains("[dialog] Exit the game. | Are you sure you want to quit ? | Go out | Continue",
                Start(APP_QUIT + "\n", android: true, "ja_JP.UTF-8"));

            // In the shared game a result of 1 keeps playing: nothing quits, and Game is still
            // active.
            var staying = Run("send ManagerDradetec/PopUps f_OnResultPopUps 1", "show Game");
            Assert.DoesNotContain("[quit]", staying);
            Assert.Contains("Game: active=True", staying);
            // A result that is not a number ends in a logged FormatException.
            Assert.Contains("[exception] FormatException", Run("send ManagerDradetec/PopUps f_OnResultPopUps yes"));
        }

        [Fact]
        public void MenuButtonsSitOnTheirScreenEdgesAndAct()
        {
            Run("scene CHOOSE_SCENE");
            // 8.89 is 5 × 1920 / 1080 rounded. On the stub's 1920 × 1080 screen, a view 10 units
            // high and centred on the origin is 17.78 wide. So the exit button sits at the
            // top-right corner and the rate button at the bottom-left.
            Assert.Equal("(8.89, 5.00, 0.00)", Field(Show("ExitButton"), "position"));
            Assert.Equal("(-8.89, -5.00, 0.00)", Field(Show("RateButton"), "position"));
            var site = Show("SiteButton");
            Assert.Equal("(0.00, -5.00, 0.00)", Field(site, "position"));
            // The site button has its bottom-centre place but is inactive in this scene.
            Assert.Equal("False", Field(site, "active"));

            // Pressing only shrinks the button to 0.89. The dialog opens on release after the
            // frames, and the scale returns to 1.
            Assert.DoesNotContain("[dialog]", Run("down ExitButton"));
            Assert.Equal("(0.89, 0.89, 1.00)", Field(Show("ExitButton"), "scale"));
            Assert.Contains("[dialog] Exit the game.", Run("frames 10", "up"));
            Assert.Equal("(1.00, 1.00, 1.00)", Field(Show("ExitButton"), "scale"));

            // The rate button opens the store page for the package id that f_GetPackageName
            // returns below.
            Assert.Contains("[url] market://details?id=com.example.animaldentist", Run("down RateButton", "frames 10", "up"));
        }

        [Fact]
        public void StoreInfoAndPluginCallsReturnWhatTheNativeSideHolds()
        {
            // Run creates the shared game if needed and lets one frame pass before the static
            // calls. Capture then collects what each call prints.
            Run("frames 1");
            Assert.Contains("[url] http://games.example/game/com.example.animaldentist", Capture(C_ManagerDradetec.f_GoTo_Site));
            Assert.Contains("[url] market://search?q=pub:ExampleStudio", Capture(C_ManagerDradetec.f_GoTo_MoreGames));
            Assert.Equal("1.0", C_ManagerDradetec.f_GetVersionName());
            Assert.Equal("com.example.animaldentist", C_ManagerDradetec.f_GetPackageName());
            Assert.Contains("OnAdLoadedReward", Capture(C_ManagerDradetec.f_RewardLoad));
            Assert.Contains("OnAdRewardedReward", Capture(() => C_ManagerDradetec.f_RewardShow("key_1", 1)));

            // Forbidding the interstitial makes a show print a refusal. It is allowed again right
            // after, because the shared game carries the setting into later tests.
            Assert.Contains("[native] interstitial forbidden", Capture(() => C_ManagerDradetec.f_AdsInterHide(true)));
            Assert.Contains("[native] interstitial not shown: forbidden", Capture(C_ManagerDradetec.f_InterShow));
            C_ManagerDradetec.f_AdsInterHide(false);

            // The banner height reads 0 while hidden and 90 once shown again.
            C_ManagerDradetec.f_AdsBannerHide(true);
            Assert.Equal(0, C_JavaBridge.f_GetBannerHeight());
            C_ManagerDradetec.f_AdsBannerHide(false);
            Assert.Equal(90, C_JavaBridge.f_GetBannerHeight());

            // f_IsPause follows the pause state, not its argument. It is true while paused even
            // though passed false, and false after resuming even though passed true.
            Assert.Contains("[native] paused", Run("pause true"));
            Assert.True(C_JavaBridge.f_IsPause(false));
            Run("pause false");
            Assert.False(C_JavaBridge.f_IsPause(true));
        }

        [Fact]
        public void NativeMessageReachesTheUnityCallback()
        {
            Run("scene CHOOSE_SCENE");

            // The send command calls f_OnUnity on ManagerDradetec with "hello", which prints it
            // after "f_OnUnity ->".
            Assert.Contains("f_OnUnity ->hello", Run("send ManagerDradetec f_OnUnity hello"));
        }
    }
}
