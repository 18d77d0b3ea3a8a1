namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// A stored file whose bytes are kept in a separate binary row.
    /// </summary>
    public interface IFile
    {
        byte[] Content { get; }
    }
}
