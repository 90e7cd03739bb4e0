/// <summary>
/// The power-up a dropped item gives when tapped.
/// </summary>
public enum Item
{
    boom,
    thunder
}
