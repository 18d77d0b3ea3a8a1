/*
 * Maintains TranslatableContent rows through the persistence service. It links new, unsaved
 * translations (Id 0) to their owning materials and collapses new translations that share content
 * and type. It also swaps new translations for stored rows with the same content and type, merges
 * such duplicates across the whole table, and deletes rows that no object references.
 * MergeTranslations ends with RemoveUnusedTranslations, so rows orphaned by the merge are removed
 * too.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl.Handler
{
    public class CultureEntityHandler
    {
        private readonly SqlCompactPersistenceService _persistenceService;

        public CultureEntityHandler(SqlCompactPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public void RemoveUnusedTranslations()
        {
            // Unused means the translation has no row in the link table that joins translations to
            // language-dependent objects. Each such row is then deleted with its own parameterized
            // command.
            var unusedLdiIds = _persistenceService.SqlQuery<int>("SELECT DISTINCT Tc.Id " +
                                                                 "FROM TranslatableContent AS Tc " +
                                                                 "WHERE NOT EXISTS (SELECT 1 " +
                                                                 "FROM TranslatableContentLanguageDependentObject As TcLdo " +
                                                                 "WHERE Tc.Id = TcLdo.TranslatableContent_Id)");

            foreach (var id in unusedLdiIds)
            {
                _persistenceService.ExecuteSqlCommand("DELETE FROM TranslatableContent WHERE Id = @p0", id);
            }
        }

        public void UpdateTranslations(MarketingInfo marketingInfo)
        {
            UpdateTranslations(marketingInfo.LangDependentInfos);
        }

        public void UpdateTranslations(Geometry geometry)
        {
            // Each unsaved translation must list its material as a parent, because the duplicate
            // step reads Parents.First() to find the set it edits.
            foreach (var geometryMaterial in geometry.Materials)
            {
                foreach (var newLdi in geometryMaterial.LangDependentInfos.Where(ldc => ldc.Id == 0))
                {
                    if (!newLdi.Parents.Contains(geometryMaterial))
                    {
                        newLdi.Parents.Add(geometryMaterial);
                    }
                }
            }

            // The combined pass works on a copy, so its swaps against stored rows stay in that
            // copy. Only its new-versus-new merging changes the materials' own sets. The
            // per-material pass that follows swaps stored rows into each material's set.
            UpdateTranslations(new System.Collections.Generic.HashSet<TranslatableContent>(geometry.Materials.SelectMany(g => g.LangDependentInfos)));
            geometry.Materials.Select(g => g.LangDependentInfos).ToList().ForEach(UpdateTranslations);
        }

        /// <summary>
        /// For new material layers this only links parents; it does no de-duplication.
        /// </summary>
        public void UpdateTranslations(System.Collections.Generic.ISet<Layer> layers)
        {
            var newLayers = layers.Where(l => l.IsMaterialLayer && l.Id == 0).ToList();

            foreach (var newLayer in newLayers)
            {
                foreach (var newLdi in newLayer.Material.LangDependentInfos.Where(ldc => ldc.Id == 0))
                {
                    if (!newLdi.Parents.Contains(newLayer.Material))
                    {
                        newLdi.Parents.Add(newLayer.Material);
                    }
                }
            }
        }

        public void UpdateTranslations(System.Collections.Generic.HashSet<TranslatableContent> langDependentInfos)
        {
            var newLdis = langDependentInfos.Where(ldi => ldi.Id == 0).ToList();

            // Duplicate content only needs to be searched for when at least two new translations
            // share a Type.
            if(newLdis.Select(tc=>tc.Type).Distinct().Count() < newLdis.Count)
            {
                // With new translations A and B that are both Name "Glass", A finds B, leaves its
                // first parent's set, is marked -1, and B is added in its place. B then finds A,
                // but A's Id is -1, so B stays.
                foreach (var newLdi in newLdis.ToList())
                {
                    var existingLdi = newLdis.Except(new[] { newLdi }).ToList().FirstOrDefault(ldi => ldi.Content == newLdi.Content && ldi.Type == newLdi.Type);

                    if (existingLdi != null && existingLdi.Id != -1)
                    {
                        newLdi.Parents.First().LangDependentInfos.Remove(newLdi);
                        newLdi.Id = -1;
                        if (!newLdi.Parents.First().LangDependentInfos.Contains(existingLdi))
                        {
                            newLdi.Parents.First().LangDependentInfos.Add(existingLdi);
                        }
                    }
                }
            }

            // Every new translation, including those marked -1, is checked against stored rows. On
            // a content and type match, the stored row replaces it in the given set.
            foreach (var newLdi in newLdis)
            {
                var existingLdi = _persistenceService.TranslatableContents.GetAll().FirstOrDefault(tc => tc.Content == newLdi.Content && tc.Type == newLdi.Type);
                if (existingLdi != null)
                {
                    langDependentInfos.Remove(newLdi);
                    langDependentInfos.Add(existingLdi);
                }
            }
        }

        public void MergeTranslations()
        {
            var query = _persistenceService.TranslatableContents.QueryAll();

            var translations = query.ToList();

            // Each stored translation with content that has another stored row of the same content
            // and type moves all its parents to that other row and is then deleted. For example,
            // row 5 hands its parents to row 9.
            for (var i = 0; i < translations.Count; i++)
            {
                // Progress is written to the console as index / total.
                System.Console.WriteLine(i + " / " + translations.Count);
                var ldi = translations[i];

                if (ldi.Content == null) continue;

                var otherLdi = _persistenceService.TranslatableContents.QueryAll().FirstOrDefault(other => other.Content == ldi.Content &&
                                                                                                           other.Id != ldi.Id &&
                                                                                                           other.Type == ldi.Type);
                if (otherLdi == null) continue;

                foreach (var parent in ldi.Parents)
                {
                    parent.LangDependentInfos.Remove(ldi);
                    parent.LangDependentInfos.Add(otherLdi);
                }

                _persistenceService.TranslatableContents.Delete(ldi);
            }

            RemoveUnusedTranslations();
        }
    }
}
