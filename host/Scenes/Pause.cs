// Prefabs of a level's pause menu (Main_Script.klikMenuAtGame): its buttons work while the game stands still.
namespace Host
{
    using Player = UnityEngine.Player;

    public static partial class Scenes
    {
        static partial void Pause()
        {
            // continue, skip level (frame 2: disabled, at level 100), options and main menu; select level is the result panel's
            foreach (string name in new[] { "continueBut", "skipLevelBut", "optionBut", "mainMenuBut" })
            {
                string n = name;
                Player.AddPrefab("other/" + n, () => ResultButton(n));
            }
        }
    }
}
