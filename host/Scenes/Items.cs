// Scenes: the board's items (Main_Script.createItem loads them): boxes, hazards, extra items, laser, wolf, walls, fan, scout.
// Frames and anim codes as the scripts play them; the wooden box, hostage, star, trap and hole are in LevelPrefabs.cs.
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static partial void Items()
        {
            // bomb boxes: frame 0 still, 1 lit; "blink" while the countdown runs, "explode" then the cells clear
            Player.AddPrefab("InGame/box_bom+", () => Codes(Item<box_script>("box_bom+", 830, 1, 5), "blink=2,1~", "explode=3,4,5").gameObject);
            Player.AddPrefab("InGame/box_bom-", () => Codes(Item<box_script>("box_bom-", 830, 2, 5), "blink=2,1~", "explode=3,4,5").gameObject);
            Player.AddPrefab("InGame/box_ice", () => Codes(Item<box_script>("box_ice", 830, 3, 4), "melt=2,3,4").gameObject);
            Player.AddPrefab("InGame/box_iron", () => Item<box_script>("box_iron", 830, 7).gameObject);
            // frame 1: the pig hides inside
            Player.AddPrefab("InGame/box_cardBoard", () => Item<box_script>("box_cardBoard", 790, 8, 2).gameObject);

            // fire: frame 0 out; lit at the start ("fireOn" then "fire1" over and over), "fireOff" when an ice box melts on it
            Player.AddPrefab("InGame/fire", () => Codes(Item<killerObj_script>("fire", 835, 4, 5), "fireOn=2,3", "fire1=4,5~", "fireOff=3,2,1").gameObject);
            // thorn: frame 1 the spikes up
            Player.AddPrefab("InGame/thorn", () => Item<killerObj_script>("thorn", 835, 6, 2).gameObject);

            Player.AddPrefab("InGame/glove", () => Item<extraItems_script>("glove", 831, 11).gameObject);
            Player.AddPrefab("InGame/spring", () => Codes(Item<extraItems_script>("spring", 835, 12, 3), "anim1=2,3,1").gameObject);
            // portal: frames 0-4 the colour of its pair (set as the level loads); its anim code 0, played at the start, shows frame 0
            Player.AddPrefab("InGame/portal", () => Codes(Item<extraItems_script>("portal", 835, 13, 5), "glow=1").gameObject);
            Player.AddPrefab("InGame/escalator", () => Codes(Item<extraItems_script>("escalator", 835, 14, 3), "run=1,2,3~").gameObject);
            Player.AddPrefab("InGame/fan", () => Codes(Item<fan_script>("fan", 835, 21, 3), "spin=1,2,3~").gameObject);

            // laser: a small emitter on the board's edge (its box stays off the beam); the beam is the lineRenderer child
            // createItem adds, whose trigger box meets boxes, walls and the pig
            Player.AddPrefab("InGame/laser", () =>
            {
                UIButtonMaxi l = Item<laser_script>("laser", 830, 15);
                l.width = 60;
                l.height = 40;
                return l.gameObject;
            });
            Player.AddPrefab("InGame/lineRenderer", () =>
            {
                LineRenderer l = Component<LineRenderer>("lineRenderer");
                l.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                l.gameObject.AddComponent<laserCheck>();
                return l.gameObject;
            });

            // wolf: "diam" idle, "jalan" walking, "alert" when it sees the pig. Its colliders in order: its own, checkLeft and
            // checkRight (the cells beside and ahead of it: its left is +x when it faces down), then the shadow's: the line of
            // sight (80x1300 ahead, set at play) that becomes the head (30x100) while it chases. The detectors lie just behind
            // the pig (z 800): they reach its shadows (801) and never take a press meant for the pig
            Player.AddPrefab("InGame/wolf", () =>
            {
                UIButtonMaxi w = Codes(Item<wolf_script>("wolf", 799, 17, 8), "diam=2,3,1", "jalan=4,5,6,7~", "alert=8,8,8,8,1");
                w.gameObject.AddComponent<BoxCollider>().size = new Vector3(128, 128, 5);
                w.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS; // the editor's patrol path is dragged from it
                Side("checkLeft", 128, w.gameObject);
                Side("checkRight", -128, w.gameObject);
                UIButtonMaxi s = Sprite<UIButtonMaxi>("wolf's shadow", 0, 0, 803, 30, 100, 2, w.gameObject);
                s.gameObject.AddComponent<BoxCollider>().size = new Vector3(30, 100, 5);
                s.gameObject.AddComponent<cekCollision>();
                return w.gameObject;
            });

            // walls: the frame is the board's skin
            Player.AddPrefab("InGame/wall_big", () => Item<wall_script>("wall_big", 805, 18, 5).gameObject);
            Player.AddPrefab("InGame/wall_small", () => Item<wall_script>("wall_small", 805, 19, 5).gameObject);

            // scout camera and the track its sweep moves (no click size: it passes over the pig)
            Player.AddPrefab("InGame/scout", () => Codes(Item<scout_script>("scout", 780, 22, 2), "scan=1,2~").gameObject);
            Player.AddPrefab("InGame/scout_track", () => Sprite<UIButtonMaxi>("scout_track", 0, 0, 790, 0, 0).gameObject);
        }

        // a wolf's side detector: the cells beside it and one ahead
        static void Side(string name, float x, GameObject wolf)
        {
            BoxCollider b = Component<BoxCollider>(name, x, -64, 803, wolf);
            b.size = new Vector3(100, 228, 5);
            b.gameObject.AddComponent<cekCollision>();
        }
    }
}
