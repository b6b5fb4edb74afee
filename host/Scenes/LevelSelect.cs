// Scenes: the opening story, the loading screen and the level select; the prefabs they load.
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static partial void LevelSelect()
        {
            // First-time players are sent here by MainScreen_Script.gotoPlayMode, which picks it
            // when no level has been played yet.
            Player.AddScene("AnimPembuka", () =>
            {
                Camera();
                AnimPembuka_script a = Component<AnimPembuka_script>("AnimPembuka");
                a.blur = Sprite<UIButtonMaxi>("blur", 0, 0, 500, 1024, 768);
            });
            // loading/BG and loading/loadingText are plain pictures: the blank placeholders do
            Player.AddScene("Loading - Screen", () =>
            {
                Camera();
                Component<loading_script>("loading");
            });
            // Players who have played at least one level come here instead of the opening story.
            Player.AddScene("InLevelSelect", () =>
            {
                Camera();
                Component<selectLevel_script>("selectLevel").parentSet = Obj("parentSet");
            });

            // the pages: boxes, tutorial splashes and their blurs are parented to them
            for (int i = 1; i <= 5; i++)
            {
                // set is declared inside the loop so each prefab closure keeps its own name; a
                // closure over i would see 6 for every page once the loop ends.
                string set = "Set" + i;
                Player.AddPrefab("select-level/" + set, () => Component<exSprite>(set, 0, 0, 900).gameObject);
            }
            Player.AddPrefab("select-level/tutorKategori", () => Component<exSprite>("tutorKategori", 0, 0, 800).gameObject);
            Player.AddPrefab("select-level/btnClose", () => Sprite<UIButton>("btnClose", 350, 250, 790, 80, 80).gameObject);
            // back, prev and next share the same three-frame sprite setup and the same code
            // string.
            Player.AddPrefab("select-level/back", () => Codes(Sprite<UIButtonMaxi>("back", -400, 300, 800, 120, 80, 3), "klik=1,2,3").gameObject);
            Player.AddPrefab("select-level/prev", () => Codes(Sprite<UIButtonMaxi>("prev", -450, 0, 800, 80, 120, 3), "klik=1,2,3").gameObject);
            Player.AddPrefab("select-level/next", () => Codes(Sprite<UIButtonMaxi>("next", 450, 0, 800, 80, 120, 3), "klik=1,2,3").gameObject);
            // frame 0 locked, 1 played, 2 unlocked and not yet played
            Player.AddPrefab("select-level/boxLevel", () => Sprite<UIButtonMaxi>("boxLevel", 0, 0, 1000, 120, 100, 3).gameObject);
            // the number (frame = level - 1) and the stars (frame = stars - 1) lie on the box and let its clicks through
            Player.AddPrefab("select-level/num", () => NoClicks(Sprite<UIButtonMaxi>("num", 0, 0, 990, 60, 40, 100)));
            Player.AddPrefab("select-level/star", () => NoClicks(Sprite<UIButtonMaxi>("star", 0, -35, 990, 100, 30, 3)));
        }

        // a control that takes no clicks: its own collider is there but off
        static GameObject NoClicks(UIButtonMaxi b)
        {
            // AddComponent adds a new BoxCollider even if one is already there; only this added
            // one is turned off.
            b.gameObject.AddComponent<BoxCollider>().enabled = false;
            return b.gameObject;
        }
    }
}
