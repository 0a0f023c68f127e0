// The host's scenes, built in code as the editor would have saved them: only the objects the scripts
// look up, with their serialized fields set as the inspector would. Art and sounds are blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameApp;
using GameData;
using GameData.Enumerators;
using NorraRen;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Build is the scene builder the host registers. Every scene gets a tagged camera, a Game
    /// object and an Audio object, and then one branch adds either the choose page or an animal
    /// room.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Each entry is a space-separated list of tool names for one animal scene, and the list
        /// order sets each tool's x position. The Gorilla and Lion lists hold the same tool names
        /// as those progress managers' states. A scene other than CHOOSE_SCENE that is missing here
        /// makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<GameScene, string> _tools = new Dictionary<GameScene, string>
        {
            [GameScene.CROCODILE_SCENE] = "Toothbrush Pincet Zond AirToolDragger Bormachine PlombaTool LaserTool",
            [GameScene.GIPPO_SCENE] = "Toothbrush_Gippo Ultraviolettool StoneTool XrayScreen Syringe Knife Tampon Spray",
            [GameScene.GORILLA_SCENE] = "Pincet Toothbrush_Gorilla Ultraviolettool StoneTool Breckets",
            [GameScene.LION_SCENE] = "Pincet Toothbrush_Lion Syringe DentClip NewTooth CreamTool PolishingMachine",
        };

        public static void Build(string name)
        {
            // An unknown scene name throws here, before any object is created.
            var scene = Enum.Parse<GameScene>(name);
            var camera = Create("Main Camera");
            // The MainCamera tag is what lets Camera.main, used by the host's press and move
            // commands, find this camera.
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            camera.AddComponent<Camera>();
            var game = Create("Game");
            // Game reads this field in Awake to choose which managers to create.
            game.AddComponent<Game>().scene = scene;
            var audio = Create("Audio");
            audio.AddComponent<AudioSource>();
            // The clips field is private, so it is set through reflection. The eleven clips cover
            // indexes 0 to 10 for C_Audio.f_PlayOneShot.
            Set(audio.AddComponent<C_Audio>(), "mmh_clips",
                Enumerable.Range(0, 11).Select(i => new AudioClip { name = "clip " + i }).ToArray());
            if (scene == GameScene.CHOOSE_SCENE)
                BuildChooseScene();
            else
                BuildAnimalScene(scene, camera, game);
        }

        private static void BuildChooseScene()
        {
            var animals = Create("Animals");
            var selected = animals.AddComponent<C_AnimalSelected>();
            Set(selected, "mmh_animals", Enum.GetValues<AnimalTypes>().Select(type =>
            {
                // Buttons are spaced 4 units apart by enum value: value 0 sits at x -6, 1 at -2, 2
                // at 2, and 3 at 6. The name keeps the first letter of the enum name and
                // lowercases the rest.
                var animal = Create(type.ToString()[0] + type.ToString().Substring(1).ToLower(), animals, 4 * (int) type - 6, 0);
                animal.AddComponent<Animator>();
                animal.AddComponent<BoxCollider2D>();
                var button = animal.AddComponent<ChooseButtonComponent>();
                button.type = type;
                // Each button points to the shared C_AnimalSelected, and that component gets the
                // array of all buttons in enum order.
                Set(button, "mc_animalsSelected", selected);
                return button;
            }).ToArray());

            var manager = Create("ManagerDradetec");
            manager.AddComponent<C_ManagerDradetec>();
            var data = manager.AddComponent<C_YourData>();
            data.m_admobInterId = new[] { "test-inter-id" };
            data.m_admobBannerId = new[] { "test-banner-id" };
            data.m_admobRewardId = new[] { "test-reward-id" };
            // The inter period is set to 3, alongside single test IDs for each ad type.
            data.m_periodThroughWhichWeShowInter = 3;
            manager.AddComponent<C_Reward>();
            manager.AddComponent<C_OnGUI>();
            manager.AddComponent<C_CallbackOnUnity>();
            Create("PopUps", manager).AddComponent<C_PopUps>();

            var buttons = Create("Buttons");
            buttons.AddComponent<C_Buttons>();
            // These menu buttons use the "but" tag and a 3D BoxCollider, not a 2D one. Each is
            // pinned to a screen edge by its TextAnchor.
            MenuButton(buttons, "ExitButton", C_Button.TypeBut.butExit, TextAnchor.UpperRight);
            MenuButton(buttons, "RateButton", C_Button.TypeBut.butRate, TextAnchor.LowerLeft);
            MenuButton(buttons, "SiteButton", C_Button.TypeBut.butSite, TextAnchor.LowerCenter);
        }

        private static void MenuButton(GameObject parent, string name, C_Button.TypeBut type, TextAnchor anchor)
        {
            var button = Create(name, parent);
            button.tag = "but";
            button.AddComponent<BoxCollider>();
            button.AddComponent<C_Button>().me_typeBut = type;
            button.AddComponent<C_BorderAuto>().my_position = anchor;
        }

        private static void BuildAnimalScene(GameScene scene, GameObject camera, GameObject game)
        {
            camera.AddComponent<CameraDrag>();
            // Half the view width is orthographicSize times the aspect ratio. For example, a size
            // of 5 on a 1920x1080 screen gives about 8.89, and the two camera points sit at plus
            // and minus that value.
            float halfWidth = camera.GetComponent<Camera>().orthographicSize * Screen.width / Screen.height;
            Create("LeftCamPoint", camera, -halfWidth, 0);
            Create("RightCamPoint", camera, halfWidth, 0);

            // The bar holder sits under Game at y 4. The value sprite starts with x scale 0, which
            // is an empty bar.
            var bar = Create("ProgressBar", Create("ProgressBarHolder", game, 0, 4));
            var iconBackground = Create("progressIconBg", bar, -3, 0);
            iconBackground.AddComponent<Animator>();
            Create("Icon", iconBackground).AddComponent<SpriteRenderer>();
            var value = Create("progressBar_value", bar);
            value.AddComponent<SpriteRenderer>();
            value.transform.localScale = new Vector3(0, 1, 1);
            var room = Create("Room", Create("BackgroundHolder", game));
            // The room's block points are fixed at x -14 and 14.
            Create("LeftBlockPoint", room, -14, 0);
            Create("RightBlockPoint", room, 14, 0);

            var tools = Create("Tools", null, 0, -3);
            tools.AddComponent<PositionHolder>();
            // Tool i goes at x = 1.5 * i - 5. For example, the crocodile's seventh tool, LaserTool
            // at index 6, lands at x 4.
            var names = _tools[scene].Split(' ');
            for (int i = 0; i < names.Length; i++)
                Tool(tools, names[i], 1.5f * i - 5);

            // Back and Next sit in the top corners, at (-8, 4) and (8, 4), each with its own click
            // component.
            var back = Create("BackButton", null, -8, 4);
            back.AddComponent<BoxCollider2D>();
            back.AddComponent<ButtonHandlerComponent>();
            var next = Create("NextButton", null, 8, 4);
            next.AddComponent<BoxCollider2D>();
            next.AddComponent<ButtonClickDownHandlerComponent>();

            // Only the lion scene gets the teeth, the bad tooth part and the bin.
            if (scene != GameScene.LION_SCENE)
                return;
            var teeth = Create("Teeth", null, 0, 1);
            teeth.AddComponent<Animator>();
            var tooth = Create("Tooth", teeth);
            tooth.AddComponent<BoxCollider2D>();
            tooth.AddComponent<BadTeethShakeComponent>();
            // Its name matches DentClipComponent's BAD_TOOTH_PART constant, so the clip's trigger
            // checks recognize it.
            Create("BadToothPart", null, 0.5f, 1).AddComponent<BoxCollider2D>();
            var bin = Create("Bin", null, 6, -1);
            bin.AddComponent<BinComponent>();
            // The three bin points sit 0.5 apart, from x 0 to 1.
            for (int i = 0; i < 3; i++)
                Create("BinPoint" + i, bin, 0.5f * i, 0);
        }

        /// <summary>A tool with its drag component and the children that component looks up.</summary>
        private static void Tool(GameObject tools, string name, float x)
        {
            var tool = Create(name, tools, x, 0);
            // Tools draw at order -5. Children at -6 draw behind them, and children at -4 draw in
            // front.
            tool.AddComponent<SpriteRenderer>().sortingOrder = -5;
            tool.AddComponent<BoxCollider2D>();
            // Cases that return have their own drag component and skip DragHandler. Cases that
            // break, and names with no case, fall through to DragHandler.
            switch (name)
            {
                case "AirToolDragger":
                    var nozzle = Create("AirTool", tool);
                    nozzle.AddComponent<SpriteRenderer>().sortingOrder = -5;
                    nozzle.AddComponent<BoxCollider2D>();
                    nozzle.AddComponent<AirToolComponent>();
                    Create("Wire", nozzle).AddComponent<SpriteRenderer>().sortingOrder = -6;
                    tool.AddComponent<AirToolDragComponent>();
                    return;
                case "Bormachine":
                    Create("BorRotation", tool).AddComponent<SpriteRenderer>().sortingOrder = -6;
                    tool.AddComponent<BormachineDragComponent>();
                    return;
                case "LaserTool":
                    var beam = Create("LaserBeen", tool);
                    beam.AddComponent<SpriteRenderer>().sortingOrder = -4;
                    // The laser beam starts hidden.
                    beam.SetActive(false);
                    tool.AddComponent<LaserToolDragger>();
                    return;
                case "DentClip":
                    var structure = Create("Structure", tool);
                    Create("FrontPart1", structure).AddComponent<SpriteRenderer>().sortingOrder = -4;
                    Create("FrontPart2", structure).AddComponent<SpriteRenderer>().sortingOrder = -6;
                    Create("HolderPoint", tool);
                    var collision = Create("CollisionObject", tool);
                    collision.AddComponent<BoxCollider2D>();
                    collision.AddComponent<DentClipComponent>();
                    tool.AddComponent<DentClipDragComponent>();
                    return;
                case "PlombaTool":
                    Create("Gel", Create("Spoon", tool)).AddComponent<PlombaToolComponent>();
                    break;
                case "NewTooth":
                    // startPosition copies the local position that Create gave the tool from its
                    // list index.
                    Create("SetObj", tool).AddComponent<TeethComponent>().startPosition = tool.transform.localPosition;
                    break;
                case "Tampon":
                    tool.AddComponent<TamponComponent>().startPosition = tool.transform.localPosition;
                    break;
                case "Breckets":
                    tool.AddComponent<BrecketComponent>().startPosition = tool.transform.localPosition;
                    break;
                case "Toothbrush": case "Toothbrush_Gippo": case "Toothbrush_Gorilla": case "Toothbrush_Lion":
                    Create("ToothbrashPointer", tool).AddComponent<BrushComponent>();
                    break;
            }
            tool.AddComponent<DragHandler>();
        }

        /// <summary>
        /// The parent is assigned before localPosition, so x and y are relative to the parent. With
        /// no parent, the object is a root, and its local position is its world position.
        /// </summary>
        private static GameObject Create(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            var gameObject = new GameObject(name);
            if (parent != null)
                gameObject.transform.parent = parent.transform;
            gameObject.transform.localPosition = new Vector3(x, y, 0);
            return gameObject;
        }

        /// <summary>Sets a serialized field, private or not, as the inspector does.</summary>
        private static void Set(object component, string field, object value) =>
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, value);
    }
}
