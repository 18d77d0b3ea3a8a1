/*
 * File record belonging to a MarketingInfo, with its bytes and hash held in a MarketingInfoBinary.
 * Content and Md5Hash read null while no binary is attached and create one on first write.
 */
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Repository.SqlCompact;


namespace Dial.Weltarel.Data.Model.Marketing
{
    public class MarketingInfoFile: IFile
    {
        public virtual int Id { get; set; }

        ////  Resolved FK to parent MarketingInfo
        public virtual MarketingInfo MarketingInfo { get; set; }
        //  FK to parent MarketingInfo
        public virtual int MarketingInfoId { get; set; }
        
        public virtual string Name { get; set; }
        public virtual FileType FileType { get; set; }
        public virtual int SortNo { get; set; }
        public virtual MarketingInfoBinary BinaryData { get; set; }
        public virtual int MarketingInfoBinaryId { get; set; }
        public byte[] Content
        {
            get { return BinaryData == null ? null : BinaryData.Content; }
            set
            {
                // Writing to an attached binary also recomputes its hash, because the binary's
                // Content setter does so; without a binary, the constructor used here computes it
                // from the bytes.
                if (BinaryData != null)
                    BinaryData.Content = value;
                else
                    BinaryData = new MarketingInfoBinary(value);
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
                    // This binary carries only the hash; a later Content write replaces that hash
                    // with one computed from the bytes.
                    BinaryData = new MarketingInfoBinary()
                    {
                        Md5Hash = value
                    };
                }
            }
        }
            
    }
}
