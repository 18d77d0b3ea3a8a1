/*
 * Stored byte content for marketing files, with an MD5 hash kept in step with the bytes.
 */
using System.Collections.Generic;
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Base;

namespace Dial.Weltarel.Data.Model.Marketing
{
    public class MarketingInfoBinary: IFileBinary
    {
        private byte[] _content;
        public virtual int Id { get; set; }
        public virtual ISet<MarketingInfoFile> MarketingInfoFiles { get; set; } 
        
        public virtual byte[] Content
        {
            get { return _content; }
            set
            {
                _content = value;
                // Each content write overwrites any earlier hash; assigning Md5Hash afterwards
                // replaces the computed one.
                Md5Hash = this.CalculateMd5Hash();
            }
        }

        public virtual string Md5Hash { get; set; }

        public MarketingInfoBinary()
        {
            
        }

        public MarketingInfoBinary(byte[] content)
        {
            // Goes through the setter, so the hash is computed at construction.
            Content = content;
        }
        

    }
}
