/*
 * Stores texts per object, keyed by TranslationType. Each TranslatableContent in
 * LangDependentInfos holds the default text (lcid 0) for one type, and its Translations hold the
 * texts for other lcids. GetLdi and SetLdi send lcid 0 to the default text and any other lcid to a
 * Translation under that type's content, creating the content or translation on first write.
 * Lookups use SingleOrDefault, so the set may hold at most one content per type, and each content
 * at most one translation per lcid; otherwise a read throws.
 */
#region

using System.Collections.Generic;
using System.Linq;

#endregion

namespace Dial.Weltarel.Data.Model.Culture
{
    public class LanguageDependentObject
    {
        public virtual int Id { get; set; }
        public virtual HashSet<TranslatableContent> LangDependentInfos { get; set; }
        public virtual string Type { get; set; }

        public LanguageDependentObject()
        {
            LangDependentInfos = new HashSet<TranslatableContent>();
            // Records the runtime class name, so a subclass instance stores its own name rather
            // than this base name.
            Type = GetType().Name;
        }

        /// <summary>
        /// Example: for lcid 1031 with no German translation, the method returns the default text
        /// when returnFallbackIfLcidMissing is true and null when it is false. Lcid 0 skips the
        /// translation lookup, and a missing default also yields null.
        /// </summary>
        public string GetLdi(int lcid, TranslationType translationType,
            bool returnFallbackIfLcidMissing = true)
        {
            if (lcid == 0)
            {
                return GetDefaultContent(translationType);
            }
            var translatedContent = GetTranslatedContent(lcid, translationType);
            return translatedContent == null 
                ? (!returnFallbackIfLcidMissing ? null : GetDefaultContent(translationType)) 
                : translatedContent;
        }

        /// <summary>
        /// The default text (lcid 0) of the given type.
        /// </summary>
        public string GetLdi(TranslationType name)
        {
            return GetLdi(0, name);
        }

        public void SetLdi(string content, TranslationType name)
        {
            SetLdi(content, 0, name);
        }

        public void SetLdi(
            string content, int lcid, TranslationType translationType)
        {
            if (lcid == 0)
            {
                SetDefaultContent(content, translationType);
                return;
            }
            SetTranslatedContent(content, lcid, translationType);
        }

        private string GetDefaultContent(TranslationType translationType)
        {
            var defaultContentObject = LangDependentInfos
                .SingleOrDefault(ldc => ldc.Type == translationType);
            return defaultContentObject?.Content;
        }

        private void SetDefaultContent(string content, TranslationType translationType)
        {
            // Finds nothing, and so adds new content, when no content of this type exists.
            var defaultLdiExists = LangDependentInfos.SingleOrDefault(val => val.Type == translationType);

            // An Id of 0 marks content not yet saved, and that content is edited in place. Saved
            // content is instead removed from the set and replaced by a new unsaved object, so the
            // old row is unlinked only when changes are saved.
            if (defaultLdiExists != null && defaultLdiExists.Id == 0)
            {
                defaultLdiExists.Content = content;
                
            }
            else
            {
                if (defaultLdiExists != null)
                {
                    LangDependentInfos.Remove(defaultLdiExists);
                }

                LangDependentInfos.Add(new TranslatableContent
                {
                    Content = content,
                    Type = translationType
                });
            }
        }
        
        private string GetTranslatedContent(int lcid,TranslationType translationType)
        {
            var langDependentInfo = LangDependentInfos.SingleOrDefault(t => t.Type == translationType);

            if (langDependentInfo == null)
            {
                return null;
            }

            var translation = langDependentInfo.Translations.SingleOrDefault(t => t.Lcid == lcid);

            return translation?.Content;
        }

        private void SetTranslatedContent(string content, int lcid,TranslationType translationType)
        {
            if (lcid == 0)
            {
                SetDefaultContent(content, translationType);
            }
            var langDependentInfo = LangDependentInfos.SingleOrDefault(t => t.Type == translationType);

            // When no content of this type exists yet, the first translation also becomes the
            // default text. For example, SetLdi("Fenster", 1031, t) on an empty object creates
            // content "Fenster" with one 1031 translation "Fenster".
            if (langDependentInfo == null)
            {
                langDependentInfo = new TranslatableContent
                {
                    Content = content,
                    Type = translationType
                };
                LangDependentInfos.Add(langDependentInfo);
            }

            var translation = langDependentInfo.Translations.SingleOrDefault(t => t.Lcid == lcid);

            if (translation == null)
            { 
                langDependentInfo.Translations.Add(new Translation
                {
                    Lcid = lcid,
                    Content = content
                });
            }
            else
            {
                translation.Content = content;
            }
        }
    }
}
