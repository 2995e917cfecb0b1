/// <summary>
/// The house whose door the door button opens, an index into Gameplay_Script_Handler.Door.
/// </summary>
public static class GameConstants
{
    public static int HouseNo;
}
