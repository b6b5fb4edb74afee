// Scenes: the level editor ("PushTheBox - LevelEditor", opened by name): a level's objects, the editor's buttons and
// the item palette. The items it places are the level's prefabs (LevelPrefabs.cs, Items.cs).
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static partial void Editor()
        {
            Player.AddScene("PushTheBox - LevelEditor", () =>
            {
                Main_Script m = LevelObjects();
                m.onLevelEditor = true;
                // the whole editor in view: board, buttons and palette (world = 2 screen pixels)
                m.cam.orthographicSize = 768;
                // the pig, the door and the levers are dragged: their press picks them up
                m.door.whenToInvoke = m.doorLever.whenToInvoke = m.laserLever.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
                // the patrol cursor: its trigger meets the cells it is dragged over
                m.check.gameObject.AddComponent<cekTrigger>();
                BoxCollider c = m.check.gameObject.AddComponent<BoxCollider>();
                c.size = new Vector3(20, 20, 100);   // deep enough to meet the door and the levers (z 810) as well as the cells (z 850)
                c.isTrigger = true;

                // the buttons along the top, left of where UIcam draws refreshBut and menuBut (at half this scale);
                // play/stop, rotate and patrol show their state in frame 1
                float x = -750;
                UIButtonMaxi Place(UIButtonMaxi b) { x += 100; b.transform.position = new Vector3(x, 700, 700); return Codes(b, "klik=2,1"); }
                UIButtonMaxi Button(string name, int frames = 2) { return Place(Sprite<UIButtonMaxi>(name, 0, 0, 0, 80, 80, frames)); }
                m.prevLevel = Button("prevLevel");
                m.nowLevel = Button("nowLevel", 100);
                m.nowLevel.AnimasiAnimCode.Clear();
                m.nextLevel = Button("nextLevel");
                m.saveBut = Button("saveBut");
                m.clearGame = Button("clearGame");
                Place(m.playGame);
                Place(m.stopGame);
                m.rotate = Button("rotate");
                m.patrolBut = Button("patrolBut");
                m.doorBut = Button("doorBut");
                m.switchBG = Button("switchBG");
                m.BGprev = Button("BGprev");
                m.BGnext = Button("BGnext");
                // the board switch's question: the code brings the blur and the answers to (0,0) and sends them back
                m.yesButton = Sprite<UIButtonMaxi>("yesButton", -50, 1000, 450, 80, 60);
                m.noButton = Sprite<UIButtonMaxi>("noButton", 50, 1000, 450, 80, 60);

                // the palette: each item kind once, at the column its script tests (-780 boxes and the wolf,
                // -925 extra items, killers, laser and scout, -950 the fan, 785 walls and killers)
                float y = 430;
                foreach (var t in new[] { ("box_wood", 9), ("box_iron", 7), ("box_ice", 3), ("box_cardBoard", 8), ("box_bom+", 1), ("box_bom-", 2), ("trappedSwine", 16) })
                {
                    Palette<box_script>(t.Item1, -780, y, t.Item2);
                    y -= 90;
                }
                m.oriWolf = Palette<wolf_script>("wolf", -780, y, 17);
                Sprite<UIButtonMaxi>("wolf's shadow", -780, y, 801, 80, 80, 2, m.oriWolf.gameObject);
                y = 430;
                foreach (var t in new[] { ("fire", 4), ("thorn", 6) })
                {
                    Palette<killerObj_script>(t.Item1, -925, y, t.Item2);
                    y -= 90;
                }
                foreach (var t in new[] { ("glove", 11), ("spring", 12), ("portal", 13), ("escalator", 14) })
                {
                    Palette<extraItems_script>(t.Item1, -925, y, t.Item2);
                    y -= 90;
                }
                Palette<laser_script>("laser", -925, y, 15);
                Palette<scout_script>("scout", -925, y - 90, 22);
                Palette<fan_script>("fan", -950, -300, 21);
                foreach (UIButtonMaxi w in new[] { m.wallBig, m.wallSmall })
                {
                    w.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
                    w.gameObject.AddComponent<wall_script>().myType = w == m.wallBig ? 18 : 19;
                }
                Palette<killerObj_script>("trap", 785, -150, 5);
                Palette<killerObj_script>("hole", 785, -300, 10);
            });

            // a piece of a wolf's patrol path: frames 0/1 across, 2/3 its end, 4-7 the same upright, 8 diagonal; +1 = wrong way
            Player.AddPrefab("InGame/tempLine", () => Sprite<UIButtonMaxi>("tempLine", 0, 0, 810, 0, 0, 10).gameObject);
        }

        // a palette object: its script and type code; its press takes a new item of that kind
        static UIButtonMaxi Palette<T>(string name, float x, float y, int type) where T : MonoBehaviour
        {
            UIButtonMaxi b = Sprite<UIButtonMaxi>(name, x, y, 800, 80, 80);
            b.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            typeof(T).GetField("myType").SetValue(b.gameObject.AddComponent<T>(), type);
            return b;
        }
    }
}
