/*
 * File record attached to a hierarchy element, with its bytes held in a separate
 * HierarchyFileBinary object. Content and Md5Hash pass through to that object: they read null
 * while no binary is attached and create it on first write, so callers never build it themselves.
 */
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Repository.SqlCompact;


namespace Dial.Weltarel.Data.Model.Marketing
{
    public class HierarchyFile : IFile
    {
        public virtual int Id { get; set; }

        ////  Resolved FK to parent HierarchyElement
        public virtual HierarchyElement Hierarchy { get; set; }
        //  FK to parent HierarchyElement
        public virtual int HierarchyId { get; set; }
        
        public virtual string Name { get; set; }
        public virtual FileType FileType { get; set; }
        public virtual int SortNo { get; set; }
        public virtual HierarchyFileBinary BinaryData { get; set; }
        public virtual int HierarchyFileBinaryId { get; set; }
        public byte[] Content
        {
            get { return BinaryData == null ? null : BinaryData.Content; }
            set
            {
                // Writes into the attached binary rather than replacing it; a new binary is built
                // from the bytes only when none is attached.
                if (BinaryData != null)
                    BinaryData.Content = value;
                else
                    BinaryData = new HierarchyFileBinary(value);
            }
        }

        public string Md5Hash
        {
            get { return BinaryData == null ? null : BinaryData.Md5Hash; }
            set
            {
                if (BinaryData != null)
                    BinaryData.Md5Hash = value;
                else
                {
                    // Setting only the hash on a file without a binary yields a binary that holds
                    // the hash but no content.
                    BinaryData = new HierarchyFileBinary()
                    {
                        Md5Hash = value
                    };
                }
            }
        }
            
    }
}
