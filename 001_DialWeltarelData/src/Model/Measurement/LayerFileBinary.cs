/*
 * Holds a layer file's bytes, which a set of LayerFile entries can share. Md5Hash is recomputed
 * through CalculateMd5Hash each time Content is assigned, including in the byte constructor. The
 * parameterless constructor leaves both empty, which lets LayerFile attach a hash alone.
 */
using System.Collections.Generic;
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Base;

namespace Dial.Weltarel.Data.Model.Measurement
{
    public class LayerFileBinary : IFileBinary
    {
        public virtual int Id { get; set; }
        public virtual int DayLightSystemId { get; set; }
        public virtual int LayerId { get; set; }
        public virtual int LayerFileId { get; set; }
        public virtual ISet<LayerFile> LayerFiles { get; set; }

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

        public virtual string Md5Hash { get; set; }

        public LayerFileBinary() { }

        public LayerFileBinary(byte[] content)
        {
            Content = content;
        }
    }
}
