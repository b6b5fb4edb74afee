// Scenes: a level ("PushTheBox - Game"): the controller and what it is wired to. Its prefabs are in LevelPrefabs.cs.
using System.Reflection;
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        const int Hud = 9;  // the HUD buttons' layer (the game puts its level texts on 8, which the main camera renders)

        static partial void Level()
        {
            Player.AddScene("PushTheBox - Game", () => LevelObjects());
            LevelPrefabs();
        }

        // what a level and the level editor hold: the camera, the controller and every object it is wired to or finds
        static Main_Script LevelObjects()
        {
            Camera cam = Camera();
            cam.gameObject.AddComponent<Camera_script>();
            Main_Script m = Component<Main_Script>("Controller");
            m.cam = cam;
            // the HUD buttons' camera: drawn over the main camera, it alone renders their layer (the game moves it to x -3000 to hide them)
            m.UIcam = Component<Camera>("UIcam");
            m.UIcam.depth = 1;
            m.UIcam.cullingMask = 1 << Hud;
            cam.cullingMask = ~(1 << Hud);

            m.SC = Component<Sound_Script>("SC");
            foreach (FieldInfo f in typeof(Sound_Script).GetFields())
                if (f.FieldType == typeof(AudioSource)) f.SetValue(m.SC, Component<AudioSource>(f.Name, parent: m.SC.gameObject));
            for (int i = 0; i < m.SC.bom.Length; i++) m.SC.bom[i] = Component<AudioSource>("bom" + i, parent: m.SC.gameObject);

            // the pig: frames 0 standing, 1-3 idle, 4-7 walking, 9-11 pushing, 17-20 caught, 21-24 burnt, 25-27 falling;
            // its press starts the path (klikSwine), so it invokes on PRESS
            m.swine = Codes(Sprite<UIButtonMaxi>("swine", -780, 530, 800, 100, 100, 28),
                "diam=2,3,4,1", "jalan=5,6,7,8~", "gagal=18,19,20,21", "dorong=10,11,12~",
                "terpanggang=22,23,24,25", "down=26,27,28");
            m.swine.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            Sprite<UIButtonMaxi>("swine's shadow1", -780, 530, 801, 100, 100, 1, m.swine.gameObject);
            Sprite<UIButtonMaxi>("swine's shadow2", -780, 530, 801, 100, 100, 1, m.swine.gameObject);

            // door frames: 0 open / 1 closed on the small board, 2 / 3 on the big one; levers: 0 off, 1 on
            m.door = Sprite<UIButtonMaxi>("door", -925, 530, 810, 128, 40, 4);
            m.doorLever = Sprite<UIButtonMaxi>("door lever", -2000, -425, 810, 60, 40, 2);
            m.laserLever = Sprite<UIButtonMaxi>("laser lever", -2000, -425, 810, 60, 40, 2);
            m.check = Sprite<UIButtonMaxi>("check", -2000, 0, 850, 20, 20);

            m.blur1 = Sprite<UIButtonMaxi>("blur1", 2500, 0, 500, 1024, 768);
            m.blur2 = Sprite<UIButtonMaxi>("blur2", 0, 0, 500, 1024, 768);
            m.menuBut = Sprite<UIButtonMaxi>("menuBut", 460, 345, 700, 80, 80, 2);
            m.refreshBut = Sprite<UIButtonMaxi>("refreshBut", 370, 345, 700, 80, 80, 2);
            m.zoomBut = Sprite<UIButtonMaxi>("zoomBut", -2000, -345, 700, 80, 80, 2);
            m.zoomBut.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS; // held: the whole board until released
            m.menuBut.gameObject.layer = m.refreshBut.gameObject.layer = m.zoomBut.gameObject.layer = Hud;
            // the editor's play/stop buttons and wall palette (a level only sets their frames)
            m.playGame = Sprite<UIButtonMaxi>("playGame", -2000, 300, 700, 80, 80, 2);
            m.stopGame = Sprite<UIButtonMaxi>("stopGame", -2000, 200, 700, 80, 80, 2);
            m.wallBig = Sprite<UIButtonMaxi>("wallBig", 785, 150, 800, 128, 128, 5);
            m.wallSmall = Sprite<UIButtonMaxi>("wallSmall", 785, 0, 800, 128, 128, 5);

            Obj("allObstacle");
            Obj("allLine");
            Obj("allEmptyObj");
            Obj("allSecEmptyObj");
            return m;
        }
    }
}
