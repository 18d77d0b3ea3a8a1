/*
 * An ODLS measurement file that belongs to a layer. Its bytes and MD5 hash are kept in a separate
 * LayerFileBinary. Content and Md5Hash pass through to that binary and create it the first time
 * either is set, so a file can carry a hash before it has any bytes.
 */
using Dial.Weltarel.Data.Model.Base;

namespace Dial.Weltarel.Data.Model.Measurement
{
    public class LayerFile : IFile
    {
        public virtual int Id { get; set; }
        public virtual int LayerId { get; set; }
        public virtual int DayLightSystemId { get; set; }
        public virtual Layer Layer { get; set; }

        // layer name (shape profile filename)
        public virtual string Name { get; set; }

        // shape or load, or both
        public virtual FileType FileType { get; set; }

        // we have to sort the feed-back from the odls engine
        public virtual int SortNo { get; set; }

        public virtual LayerFileBinary BinaryData { get; set; }
        public virtual int LayerFileBinaryId { get; set; }

        public byte[] Content
        {
            get
            {
                return BinaryData == null ? null : BinaryData.Content;
            }
            set
            {
                // Reusing the existing binary lets its Content setter recompute the hash, and a
                // new binary hashes its bytes in the constructor.
                if (BinaryData != null)
                {
                    BinaryData.Content = value;
                }
                else
                {
                    BinaryData = new LayerFileBinary(value);
                }
            }
        }

        public string Md5Hash
        {
            get
            {
                // Returns null while no binary exists.
                return BinaryData == null ? null : BinaryData.Md5Hash;
            }
            set
            {
                if (BinaryData != null)
                {
                    BinaryData.Md5Hash = value;
                }
                else
                {
                    // Creates a binary that has only a hash and no content.
                    BinaryData = new LayerFileBinary { Md5Hash = value };
                }
            }
        }
    }
}
