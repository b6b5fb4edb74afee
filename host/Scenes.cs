// The scenes and prefabs that the Unity editor held, built in code: each group lives in host/Scenes/.
namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Menus();
            LevelSelect();
            Level();
            Pause();
            Items();
            Options();
            Editor();
        }

        static partial void Menus();
        static partial void LevelSelect();
        static partial void Level();
        static partial void Pause();
        static partial void Items();
        static partial void Options();
        static partial void Editor();
    }
}
