namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// The bytes of a file, shared by every file with the same content.
    /// </summary>
    public interface IFileBinary
    {
        byte[] Content { get; }
    }
}
