// Scenes: the publisher splash, the logo and the main screen with its profiles; the prefabs they load.
using UnityEngine;
using static Host.Build;

namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        /// <summary>
        /// Each scene is registered by name with a builder that creates its objects. Prefabs are
        /// registered under the path the scripts load them by.
        /// </summary>
        static partial void Menus()
        {
            // The name Program starts with when no scene is given.
            Player.AddScene(Game.FirstScene, () =>
            {
                // Each scene here begins with the main camera at z -1000 (orthographic size 384)
                // and the UI manager.
                Camera();
                publisher_script p = Component<publisher_script>("publisher");
                p.logoPublisher = Component<exSprite>("logoPublisher", 0, 0, 100);
            });
            Player.AddScene("Logo - Maximize", () =>
            {
                Camera();
                Component<exSprite>("logo", 0, 0, 900);
                Logo_script l = Component<Logo_script>("Logo");
                // The full-screen blur at z 500 lies nearer the camera than the logo at z 900.
                l.blur = Sprite<UIButtonMaxi>("blur", 0, 0, 500, 1024, 768);
            });
            Player.AddScene("Main - Screen", () =>
            {
                Camera();
                Component<CustomCursor>("cursorObj");
                Component<MainScreen_Script>("MainScreen");
            });

            Player.AddPrefab("option/blur", () => Sprite<UIButtonMaxi>("blur", 0, 0, 500, 1024, 768).gameObject);
            Player.AddPrefab("main/BGM-Main", () => Component<AudioSource>("BGM-Main").gameObject);
            Player.AddPrefab("klikButton", () => Component<AudioSource>("klikButton").gameObject);
            Player.AddPrefab("CountTime", () => Component<check_time_script>("CountTime").gameObject);
            // The "klik" code plays its three frames once, since it has no trailing "~"; exit and
            // the other UIButton prefabs get no anim codes.
            Player.AddPrefab("Main/play", () => Codes(Sprite<UIButtonMaxi>("play", 300, -100, 850, 200, 80, 3), "klik=1,2,3").gameObject);
            Player.AddPrefab("Main/option", () => Codes(Sprite<UIButtonMaxi>("option", 300, -210, 850, 200, 80, 3), "klik=1,2,3").gameObject);
            Player.AddPrefab("Main/exit", () => Sprite<UIButton>("exit", 300, -300, 850, 200, 80).gameObject);
            Player.AddPrefab("Main/labelAcc", () =>
            {
                PackedSprite s = Sprite<PackedSprite>("labelAcc", -250, 330, 850, 400, 50);
                // The label's text lies at z 849, one step nearer than its sprite at 850, so it is
                // drawn on top; labelNama (769/770) and textField (699/700) follow the same
                // pattern.
                Text("labelAccText", -250, 330, 849, s.gameObject);
                return s.gameObject;
            });
            Player.AddPrefab("Main/btnAcc", () => Sprite<UIButton>("btnAcc", -250, 270, 850, 160, 50).gameObject);
            Player.AddPrefab("Main/labelNama", () =>
            {
                UIButtonMaxi b = Sprite<UIButtonMaxi>("labelNama", 0, 0, 770, 300, 60, 3);
                // Until a name is set, the label shows "...".
                Text("labelNamaText", 0, 0, 769, b.gameObject, "...");
                return b.gameObject;
            });
            Player.AddPrefab("Main/btnDelete", () => Sprite<UIButton>("btnDelete", 250, 0, 755, 60, 60).gameObject);
            Player.AddPrefab("Main/btnApply", () => Sprite<UIButton>("btnApply", -80, -230, 760, 140, 50).gameObject);
            Player.AddPrefab("Main/btnCancel", () => Sprite<UIButton>("btnCancel", 80, -230, 760, 140, 50).gameObject);
            Player.AddPrefab("Main/textField", () =>
            {
                // The field's typed text is shown by the child SpriteText.
                UITextField f = Sprite<UITextField>("textField", 0, 0, 700, 400, 60);
                Text("textFieldText", 0, 0, 699, f.gameObject);
                return f.gameObject;
            });
            Player.AddPrefab("Main/btnAdd", () => Sprite<UIButton>("btnAdd", -80, -85, 700, 140, 50).gameObject);
        }
    }
}
