// The host's game: sets the player up with the scenes and prefabs, and carries out the typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
    using Player = UnityEngine.Player;

    /// <summary>
    /// Do and Look write through the output delegate that Setup stores, so Setup has to run before
    /// either; Quit only reads the player's flag.
    /// </summary>
    public static class Game
    {
        public const string FirstScene = "publisher";
        static Action<string> print;

        public static bool Quit { get { return Player.QuitRequested; } }

        public static void Setup(string dataFolder, Action<string> output)
        {
            // The player is reset before the output, the paths and the scenes are set on it, so a
            // second Setup starts over.
            Player.Reset();
            print = output;
            Player.Output = output;
            // CreateDirectory also creates missing parent folders and does nothing when the folder
            // already exists.
            Directory.CreateDirectory(dataFolder);
            Player.PersistentDataPath = dataFolder;
            Player.DataPath = AppContext.BaseDirectory;
            Player.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            // Start loads a scene by name, so every scene and prefab builder has to be registered
            // here first.
            Scenes.Register();
        }

        public static void Start(string scene)
        {
            Player.LoadScene(scene);
        }

        public static void Do(string line)
        {
            // At most two parts come out, the command word and the rest of the line, so "type
            // hello world" keeps "hello world" whole.
            string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            // The remainder can still begin with spaces, so it is trimmed again.
            string arg = w.Length > 1 ? w[1].Trim() : "";
            switch (w[0])
            {
                case "wait": Player.Run(Num(arg)); break;
                // Pressing and releasing on separate frames lets a button see both a press and a
                // release; down, move and up split the same steps for a drag.
                case "click":
                    MouseTo(arg); Player.SetMouseButton(true); Player.Frame();
                    Player.SetMouseButton(false); Player.Frame(); break;
                case "down": MouseTo(arg); Player.SetMouseButton(true); Player.Frame(); break;
                case "move": MouseTo(arg); Player.Frame(); break;
                case "up": Player.SetMouseButton(false); Player.Frame(); break;
                // "key Space 0.5" holds the key for Run(0.5) between the down and up frames;
                // without a second word the key is released on the next frame.
                case "key":
                    string[] k = arg.Split(' ');
                    Player.KeyDown(k[0]); Player.Frame();
                    if (k.Length > 1) Player.Run(Num(k[1]));
                    Player.KeyUp(k[0]); Player.Frame(); break;
                case "type": Player.TypeText(arg); Player.Frame(); break;
                case "look": print(Look()); break;
                // An unknown word is printed, not thrown.
                default: print("unknown command: " + w[0]); break;
            }
        }

        static float Num(string s)
        {
            // The invariant culture makes "0.5" parse the same on any locale; bad input throws,
            // and the loop in Program prints that error.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        // the mouse onto an object's centre as its camera shows it, or onto world point "X Y" of the main camera
        static void MouseTo(string target)
        {
            // "click 100 -50" gives world point (100, -50) through the main camera; any other
            // argument, such as "click play", is looked up as an object name.
            string[] xy = target.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Vector3 world;
            Camera cam = Camera.main;
            float x, y;
            if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                world = new Vector3(x, y, 0);
            else
            {
                GameObject go = GameObject.Find(target);
                if (go != null) cam = ShownBy(go);
                // The ArgumentException text reaches the user through Program's "error:" line.
                if (go == null || cam == null) throw new ArgumentException("no shown object named " + target);
                world = go.transform.position;
            }
            Vector3 s = cam.WorldToScreenPoint(world);
            Player.SetMouseScreen(s.x, s.y);
        }

        // the camera that shows the object: one that renders its layer, the main camera wherever the object stands,
        // another camera only in its view; null when none does
        static Camera ShownBy(GameObject go)
        {
            foreach (Camera c in Camera.allCameras)
            {
                // A layer is a bit of the mask: for layer 9 that is 512, which the level's main
                // camera leaves out and UIcam alone keeps.
                if ((c.cullingMask & (1 << go.layer)) == 0) continue;
                Vector3 s = c.WorldToScreenPoint(go.transform.position);
                // The main camera is accepted even when the point is off screen. Another camera
                // counts only when the point falls inside 0..Screen.width and 0..Screen.height, so
                // an object parked at x -2000 under UIcam is reported as not shown.
                if (c == Camera.main || (s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height)) return c;
            }
            return null;
        }

        public static string Look()
        {
            StringBuilder sb = new StringBuilder("look at " + Application.loadedLevelName + ":\n");
            Camera cam = Camera.main;
            // The "0.#" format keeps at most one decimal, so 384 prints as "384" and 0.5 as "0.5".
            if (cam != null) sb.Append(string.Format(CultureInfo.InvariantCulture, "  camera ({0:0.#}, {1:0.#}) size {2:0.#}\n", cam.transform.position.x, cam.transform.position.y, cam.orthographicSize));
            foreach (GameObject go in Player.SceneObjects)
            {
                if (!go.activeInHierarchy || ShownBy(go) == null) continue;
                string shown = Shown(go);
                // A null result leaves the object out; an exSprite yields "" and is listed with
                // its position only.
                if (shown == null) continue;
                Vector3 p = go.transform.position;
                // For example: "  swine (-780, 530) frame 0".
                sb.Append(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.#}, {2:0.#}){3}\n", go.name, p.x, p.y, shown));
            }
            return sb.ToString().TrimEnd('\n');
        }

        // what a shown object displays: its frame and text; null when nothing of it is on screen
        static string Shown(GameObject go)
        {
            // Text is checked first, then the button's own GetCurrentFrame, then any other sprite.
            SpriteText t = go.GetComponent<SpriteText>();
            if (t != null) return t.IsHidden() ? null : " text \"" + t.text + "\"";
            UIButtonMaxi m = go.GetComponent<UIButtonMaxi>();
            if (m != null) return m.IsHidden() ? null : " frame " + m.GetCurrentFrame();
            SpriteRoot s = go.GetComponent<SpriteRoot>();
            if (s != null) return s.IsHidden() ? null : " frame " + Frame(s);
            if (go.GetComponent<exSprite>() != null) return "";
            return null;
        }

        static int Frame(SpriteRoot s)
        {
            AutoSpriteBase a = s as AutoSpriteBase;
            // This is the position in the current animation, or 0 when nothing plays.
            return a != null && a.GetCurAnim() != null ? a.GetCurAnim().GetCurPosition() : 0;
        }
    }
}
