/*
 * Holds the default content for one text type, the objects that share it through Parents, and its
 * translations per lcid; ToString shows only the default text, never a translation.
 */
#region

using System.Collections.Generic;

#endregion

namespace Dial.Weltarel.Data.Model.Culture
{
    public class TranslatableContent
    {
        public virtual int Id { get; set; }
        public virtual TranslationType Type { get; set; }
        public virtual string Content { get; set; }
        public virtual HashSet<LanguageDependentObject> Parents { get; set; }
        public virtual HashSet<Translation> Translations { get; set; }

        public TranslatableContent()
        {
            Parents = new HashSet<LanguageDependentObject>();
            Translations = new HashSet<Translation>();
        }

        public override string ToString()
        {
            return Content;
        }
    }
}
