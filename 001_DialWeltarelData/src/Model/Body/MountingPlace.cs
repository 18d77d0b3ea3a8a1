namespace Dial.Weltarel.Data.Model.Body
{
    /// <summary>
    /// Where a daylight system is mounted relative to the glazing.
    /// </summary>
    public enum MountingPlace
    {
        Inside,
        Outside,
        BetweenPanes
    }
}
