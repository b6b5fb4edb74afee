// The game's constants: the board's cell size (loadItem sizes the board by it).
public class ConstantScript
{
    /// <summary>
    /// Board cell size in world units: 10 cells span 1280.
    /// </summary>
    public const int tileSize = 128;
}
