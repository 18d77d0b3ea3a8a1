/*
 * Holds the bytes of a hierarchy file, which a set of HierarchyFile entries can share. Md5Hash is
 * kept in step with the bytes: each Content assignment, including the one in the byte constructor,
 * recomputes it through CalculateMd5Hash.
 */
using System.Collections.Generic;
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Base;

namespace Dial.Weltarel.Data.Model.Marketing
{
    public class HierarchyFileBinary : IFileBinary
    {
        public virtual int Id { get; set; }
        public virtual ISet<HierarchyFile> HierarchyFiles { get; set; }

        private byte[] _content;
        public virtual byte[] Content
        {
            get { return _content; }
            set
            {
                _content = value;
                Md5Hash = this.CalculateMd5Hash();
            }
        }

        /// <summary>
        /// Md5Hash can be set on its own, but the next Content assignment overwrites it.
        /// </summary>
        public virtual string Md5Hash { get; set; }

        public HierarchyFileBinary() { }

        public HierarchyFileBinary(byte[] content)
        {
            Content = content;
        }
    }
}
