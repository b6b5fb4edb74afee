// The project's own constants class, missing from the scripts: loadItem sizes the board by it.
public class ConstantScript
{
    public const int tileSize = 128;
}
