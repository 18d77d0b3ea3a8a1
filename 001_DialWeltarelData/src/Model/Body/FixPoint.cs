namespace Dial.Weltarel.Data.Model.Body
{
    /// <summary>
    /// Edge at which a curtain is fixed.
    /// </summary>
    public enum FixPoint
    {
        Top,
        Bottom
    }
}
