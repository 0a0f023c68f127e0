// The host's commands: each one acts on the stand-in engine and runs one frame, unless said otherwise.
using System;
using System.Globalization;
using System.Linq;
using GameApp;
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Turns one text command into engine calls, and runs frames for the commands that change
    /// state.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// The platform and app values are set before the first scene loads, so the scene's scripts
        /// can read them when they start. The scene builder is assigned before LoadScene, and
        /// nameof gives the exact GameScene member name that Scenes.Build parses back with
        /// Enum.Parse.
        /// </summary>
        public Host(bool android)
        {
            Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
            Application.version = "1.0";
            Application.bundleIdentifier = "com.example.animaldentist";
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(nameof(GameScene.CHOOSE_SCENE));
            // One frame runs before any command is read, so the choose scene is already running
            // when the first command arrives.
            Engine.RunFrame();
        }

        /// <summary>Runs one command line; false once the game should stop.</summary>
        public bool Execute(string line)
        {
            // RemoveEmptyEntries collapses repeated spaces. A blank line gives zero words and
            // returns true without running a frame.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            // A path given alone may hold spaces, as "Main Camera" does.
            var path = string.Join(" ", words.Skip(1));
            // Any failure inside the switch is logged and returns true without running a frame, so
            // the session goes on. This covers a missing word (IndexOutOfRangeException), a bad
            // number or enum name, and a path that Locate cannot find.
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "show":
                        Show(path);
                        return true;
                    // This returns directly because Frames has already run its frames, so no extra
                    // frame is added after them.
                    case "frames":
                        Frames(int.Parse(words[1]));
                        return !Engine.IsQuitting;
                    case "report":
                        // For example, "report AIR_TOOL 3" calls UpdatePlayerProgress three times,
                        // with one frame after each call. The count defaults to 1, and zero or a
                        // negative count runs nothing. In CHOOSE_SCENE, GetManager returns null,
                        // so the call throws and the catch logs the exception.
                        var type = Enum.Parse<TypeOfDisease>(words[1]);
                        for (int i = words.Length > 2 ? int.Parse(words[2]) : 1; i > 0; i--)
                        {
                            Game.Instance.GetManager<IGameplayManager>().UpdatePlayerProgress(type);
                            Engine.RunFrame();
                        }
                        return !Engine.IsQuitting;
                    case "scene":
                        // The name is parsed and turned back into a string. An unknown or wrongly
                        // cased name therefore throws before LoadScene is called.
                        Engine.LoadScene(Enum.Parse<GameScene>(words[1]).ToString());
                        break;
                    // With exactly three words, "down x y" presses a world point with no target.
                    // This case must come before the plain "down" case, which treats the remaining
                    // words as a path.
                    case "down" when words.Length == 3:
                        Engine.Press(ScreenPoint(words), null);
                        break;
                    case "down":
                        // An inactive object is not pressed: the message is logged, and the break
                        // still runs one frame.
                        var target = Locate(path);
                        if (target.activeInHierarchy)
                            Engine.Press(Camera.main.WorldToScreenPoint(target.transform.position), target);
                        else
                            Debug.Log(path + ": not active");
                        break;
                    case "move":
                        Engine.Move(ScreenPoint(words));
                        break;
                    case "up":
                        Engine.Release();
                        break;
                    case "gui":
                        GUI.pendingClick = new Vector2(Number(words[1]), Number(words[2]));
                        break;
                    case "touch":
                        // Each path here is a single word, so names with spaces cannot be used.
                        // Both objects need a Collider2D.
                        Engine.Touch(Collider(words[1]), Collider(words[2]));
                        break;
                    case "untouch":
                        Engine.Untouch(Collider(words[1]), Collider(words[2]));
                        break;
                    case "send":
                        Engine.SendToAll(Locate(words[1]), words[2], words.Length > 3 ? words[3] : null);
                        break;
                    case "pause":
                        // bool.Parse accepts "true" or "false" in any letter case.
                        foreach (var gameObject in Engine.Objects(true))
                            Engine.SendToAll(gameObject, "OnApplicationPause", bool.Parse(words[1]));
                        break;
                    default:
                        Debug.Log("unknown command: " + line);
                        return true;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return true;
            }
            // Every command that breaks out of the switch gets exactly one frame. A false return
            // ends Program's read loop.
            Engine.RunFrame();
            return !Engine.IsQuitting;
        }

        /// <summary>
        /// The loop stops early once the engine is quitting, and a count of zero or less runs no
        /// frames.
        /// </summary>
        private static void Frames(int count)
        {
            for (int i = 0; i < count && !Engine.IsQuitting; i++)
                Engine.RunFrame();
        }

        /// <summary>
        /// Invariant culture makes "1.5" parse the same under any system locale.
        /// </summary>
        private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        /// <summary>The screen point of the world point given by the command's X and Y.</summary>
        private static Vector3 ScreenPoint(string[] words)
        {
            // The world point is taken at z 0, and the screen depth is dropped, so the result has
            // z 0.
            var point = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0));
            return new Vector3(point.x, point.y, 0);
        }

        /// <summary>The first object, active or not, whose path from its root is the given path or ends with it.</summary>
        private static GameObject Locate(string path) =>
            Engine.Objects(false).FirstOrDefault(o => PathOf(o) == path || PathOf(o).EndsWith("/" + path))
            ?? throw new ArgumentException(path + ": not found");

        /// <summary>
        /// The path is built by recursion up to the root. For example, the Gel under Spoon,
        /// PlombaTool and Tools gives "Tools/PlombaTool/Spoon/Gel", so "Spoon/Gel" finds it by
        /// suffix.
        /// </summary>
        private static string PathOf(GameObject gameObject) =>
            gameObject.transform.parent == null ? gameObject.name : PathOf(gameObject.transform.parent.gameObject) + "/" + gameObject.name;

        private static Collider2D Collider(string path) =>
            Locate(path).GetComponent<Collider2D>() ?? throw new ArgumentException(path + ": no Collider2D");

        private static void Show(string path)
        {
            var target = Locate(path);
            var transform = target.transform;
            var text = $"{path}: active={target.activeInHierarchy} position={transform.position} scale={transform.localScale} euler={transform.eulerAngles}";
            var sprite = target.GetComponent<SpriteRenderer>();
            if (sprite != null)
                text += string.Format(CultureInfo.InvariantCulture, " order={0} sprite={1} alpha={2:F2}",
                    sprite.sortingOrder, sprite.sprite?.name ?? "none", sprite.color.a);
            var animator = target.GetComponent<Animator>();
            if (animator != null)
                text += $" triggers=[{string.Join(",", animator.triggers)}]";
            Debug.Log(text);
        }
    }
}
