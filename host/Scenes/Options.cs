// Scenes: options, credits, achievements and the progress reset (opened by its script's name); the prefabs they load.
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static partial void Options()
        {
            Player.AddScene("Option - Screen", () =>
            {
                Camera();
                Component<option_script>("Option");
            });
            Player.AddScene("Credit - Screen", () =>
            {
                Camera();
                Credit_script c = Component<Credit_script>("Credit");
                c.panel = Component<UIPanel>("panel", 0, 0, 800);
            });
            Player.AddScene("Achievement - Screen", () =>
            {
                Camera();
                Component<achievement_script>("Achievement").itemsParent = Obj("items");
            });
            Player.AddScene("resetGamePlay", () =>
            {
                Camera cam = Camera();
                resetGamePlay r = Component<resetGamePlay>("resetGamePlay");
                r.cam = cam;
                r.check = Sprite<UIButtonMaxi>("check", 0, 0, 860, 64, 64);
                for (int i = 0; i < 3; i++) r.optionLine[i] = Sprite<PackedSprite>("optionLine" + i, -192 + 128 * i, -150, 820, 128, 128, 2);
                // the side panels the main screen keeps, which the loading screen looks up: this scene is opened directly
                foreach (string side in new[] { "addLeft", "addRight" }) Object.DontDestroyOnLoad(Component<exSprite>(side));
                // and its music and click sound, which the options screen after the reset uses
                Object.DontDestroyOnLoad(Component<AudioSource>("BGM-Main(Clone)"));
                Object.DontDestroyOnLoad(GlobalInstance.Instance.KLIKBUTTON = Component<AudioSource>("klikButton(Clone)"));
            });

            // music and sound: frame 0 on, 2 off; code 0 turns off, code 1 turns on. OnPauseToo(): also used by the pause menu
            Player.AddPrefab("option/music", () => OnPauseToo(Codes(Sprite<UIButtonMaxi>("music", -150, 185, 850, 80, 80, 3), "off=1,2,3", "on=3,2,1")));
            Player.AddPrefab("option/sound", () => OnPauseToo(Codes(Sprite<UIButtonMaxi>("sound", -150, 105, 850, 80, 80, 3), "off=1,2,3", "on=3,2,1")));
            Player.AddPrefab("option/slideBar", () => Sprite<UISlider>("slideBar", 60, 185, 850, 200, 40).gameObject);
            Player.AddPrefab("option/boxFullScreen", () => Sprite<UIStateToggleBtn>("boxFullScreen", 0, -230, 850, 50, 50, 2).gameObject);
            Player.AddPrefab("option/gotNew", () => Sprite<UIButton>("gotNew", 170, 15, 800, 40, 40).gameObject);
            Player.AddPrefab("option/back", () => OnPauseToo(Codes(Sprite<UIButtonMaxi>("back", -400, 300, 850, 120, 80, 3), "klik=1,2,3")));
            Player.AddPrefab("option/credit", () => Codes(Sprite<UIButtonMaxi>("credit", 0, -120, 850, 240, 70, 3), "klik=1,2,3").gameObject);
            Player.AddPrefab("option/achievement", () => OnPauseToo(Codes(Sprite<UIButtonMaxi>("achievement", 0, -20, 850, 240, 70, 3), "klik=1,2,3")));
            Player.AddPrefab("option/Swine", () => Codes(Sprite<UIButtonMaxi>("Swine", -325, -150, 800, 100, 100, 4), "jalan=1,2,3,4~").gameObject);

            Player.AddPrefab("Achievement/UIScrollList", () => Component<UIScrollList>("UIScrollList", 0, 200, 1000).gameObject);
            Player.AddPrefab("Achievement/back", () => OnPauseToo(Codes(Sprite<UIButtonMaxi>("back", -400, 300, 750, 120, 80, 3), "klik=1,2,3")));
            Player.AddPrefab("Achievement/listItem1", () =>
            {
                UIListItem it = Sprite<UIListItem>("listItem1", 0, 0, 1000, 900, 60);
                Sprite<UIButton>("header", 0, 0, 999, 900, 60, 1, it.gameObject);
                return it.gameObject;
            });
            // the star (frame i+1 once achievement i is earned), the row's background, the description and the title
            Player.AddPrefab("Achievement/listItem2", () =>
            {
                UIListItem it = Sprite<UIListItem>("listItem2", 0, 0, 1000, 900, 100);
                Sprite<UIButtonMaxi>("star", -380, 0, 998, 80, 80, 26, it.gameObject);
                Sprite<UIButton>("rowBG", 0, 0, 999, 900, 100, 1, it.gameObject);
                Text("description", 0, -20, 997, it.gameObject);
                Text("title", 0, 20, 997, it.gameObject);
                return it.gameObject;
            });
        }

        // the pause menu shows it while the game stands still (timeScale 0)
        static GameObject OnPauseToo(UIButtonMaxi b)
        {
            b.checkOnPauseMode = true;
            return b.gameObject;
        }
    }
}
