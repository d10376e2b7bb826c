/// <summary>
/// Fixed layout of the 5×5 board as a static array of 25 tile types, listed row by row so that
/// index y*5+x gives the tile at (x, y). GameplayScene checks it to allow Gather only on
/// GatheringSpot tiles.
/// </summary>
public class Location
{
    public enum EnumLocation
    {
        StartingPoint,
        House,
        GatheringSpot,
        Laboratorium,
        Graveyard
    }

    public Location() { }

    public static EnumLocation[] location = new EnumLocation[] 
    {
        EnumLocation.House, EnumLocation.GatheringSpot, EnumLocation.House, EnumLocation.House, EnumLocation.GatheringSpot,
        EnumLocation.House, EnumLocation.House, EnumLocation.GatheringSpot, EnumLocation.House, EnumLocation.House,
        EnumLocation.Graveyard, EnumLocation.House, EnumLocation.StartingPoint, EnumLocation.GatheringSpot, EnumLocation.GatheringSpot,
        EnumLocation.GatheringSpot, EnumLocation.GatheringSpot, EnumLocation.House, EnumLocation.House, EnumLocation.House,
        EnumLocation.GatheringSpot, EnumLocation.House, EnumLocation.GatheringSpot, EnumLocation.GatheringSpot, EnumLocation.Laboratorium
    };
}
