// Prefabs a level loads: the board's cells and path, the items of this issue, the texts, the tutorial and the result panel.
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static void LevelPrefabs()
        {
            // a cell of the board (the editor's patrol cursor hits its collider)
            Player.AddPrefab("InGame/emptyObj", () => Sprite<UIButtonMaxi>("emptyObj", 0, 0, 850, 128, 128).gameObject);
            // a piece of the drawn path: loaded untyped for its PackedSprite, typed as a button for the editor's patrol lines
            Player.AddPrefab("InGame/line", () =>
            {
                PackedSprite s = Sprite<PackedSprite>("line", 0, 0, 801, 128, 20, 9);
                UIButtonMaxi b = s.gameObject.AddComponent<UIButtonMaxi>();
                b.frameCount = 9;
                return s.gameObject;
            });
            // the floor with the walls as its child
            Player.AddPrefab("InGame/background", () =>
            {
                exSprite bg = Component<exSprite>("background", 0, 0, 900);
                Component<exSprite>("wall", 0, 0, 890, bg.gameObject);
                return bg.gameObject;
            });
            Player.AddPrefab("InGame/box's shadow", () => Sprite<UIButtonMaxi>("box's shadow", 0, 0, 840, 0, 0, 2).gameObject);
            Player.AddPrefab("InGame/box_wood", () => Item<box_script>("box_wood", 830, 9).gameObject);
            // the hostage: "caught" while it waits, "free" when the pig reaches it; its star flies up
            Player.AddPrefab("InGame/trappedSwine", () => Codes(Item<box_script>("trappedSwine", 825, 16, 6), "caught=2,3,4,1", "free=5,6").gameObject);
            Player.AddPrefab("InGame/star", () => Codes(Sprite<UIButtonMaxi>("star", 0, 0, 1000, 0, 0, 3), "shine=1,2,3").gameObject);
            // frame 1: the trap shut
            Player.AddPrefab("InGame/trap", () => Item<killerObj_script>("trap", 835, 5, 2).gameObject);
            Player.AddPrefab("InGame/hole", () => Item<killerObj_script>("hole", 835, 10).gameObject);

            Player.AddPrefab("other/text40", () => Text("text40", 0, 0, 700).gameObject);
            Player.AddPrefab("other/text70", () => Text("text70", 0, 0, 700).gameObject);

            // the tutorial: a click anywhere (or Space) steps; the picture is the child
            Player.AddPrefab("instruction-obj/instruction-but", () =>
            {
                UIButtonMaxi b = Sprite<UIButtonMaxi>("instruction-but", 0, 0, 445, 1024, 768);
                b.gameObject.AddComponent<Instruction_script>();
                Component<exSprite>("instructionPic", 0, 0, 440, b.gameObject);
                return b.gameObject;
            });

            // the result panel: its backdrop per board skin, texts, stars and buttons (selectLevelBut also serves the pause menu)
            for (int i = 1; i <= 5; i++)
            {
                string set = "Set" + i;
                Player.AddPrefab("other/" + set, () => Component<exSprite>(set, 0, 0, 500).gameObject);
            }
            Player.AddPrefab("other/textClear-score", () => Sprite<UIButtonMaxi>("textClear-score", 0, 0, 450, 0, 0).gameObject);
            Player.AddPrefab("other/textlose-score", () => Sprite<UIButtonMaxi>("textlose-score", 0, 0, 450, 0, 0).gameObject);
            Player.AddPrefab("other/textAchievement-score", () => Sprite<UIButtonMaxi>("textAchievement-score", 0, 0, 450, 0, 0).gameObject);
            Player.AddPrefab("other/highScore", () => Sprite<UIButtonMaxi>("highScore", 0, 0, 450, 0, 0).gameObject);
            Player.AddPrefab("other/star-score", () => Sprite<UIButtonMaxi>("star-score", 0, 0, 450, 0, 0).gameObject);
            Player.AddPrefab("other/replay-score", () => ResultButton("replay-score"));
            Player.AddPrefab("other/next-score", () => ResultButton("next-score"));
            Player.AddPrefab("other/selectLevelBut", () => ResultButton("selectLevelBut"));
        }

        // a board item: a cell-sized button carrying its script with its type code
        static UIButtonMaxi Item<T>(string name, float z, int type, int frames = 1) where T : MonoBehaviour
        {
            UIButtonMaxi b = Sprite<UIButtonMaxi>(name, 0, 0, z, 128, 128, frames);
            T s = b.gameObject.AddComponent<T>();
            typeof(T).GetField("myType").SetValue(s, type);
            return b;
        }

        // a result/pause button: its anim code 0 plays, then its anim-complete delegate goes on; works while paused
        static GameObject ResultButton(string name)
        {
            UIButtonMaxi b = Codes(Sprite<UIButtonMaxi>(name, 0, 0, 450, 220, 80, 3), "klik=1,2,3");
            b.checkOnPauseMode = true;
            return b.gameObject;
        }
    }
}
