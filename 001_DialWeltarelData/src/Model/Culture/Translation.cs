/*
 * Holds one translated text for a TranslatableContent, identified by Lcid; texts written through
 * LanguageDependentObject.SetLdi reach it only for a nonzero lcid.
 */
#region

#endregion

namespace Dial.Weltarel.Data.Model.Culture
{
    public class Translation
    {
        public virtual int Id { get; set; }
        public virtual TranslatableContent Parent { get; set; }
        public virtual int TranslatableContentId { get; set; }
        public virtual int Lcid { get; set; }
        public virtual string Content { get; set; }

        public override string ToString()
        {
            return Content;
        }
    }
}
