/// <summary>
/// The excavator colour chosen in the UI, an index into its textures.
/// </summary>
public static class GameConstant
{
    public static int currentTexure;
}
