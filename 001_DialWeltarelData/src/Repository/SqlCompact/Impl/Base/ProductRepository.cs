/*
 * Keeps shared data consistent around each DayLightSystem write. Before an add or update is saved,
 * it swaps new file binaries for matching stored ones and registers the translatable texts of the
 * marketing info, geometry and layers. After saving, it sweeps unreferenced translations and
 * binaries. Delete removes the layer data, marketing files and geometry together with the entity
 * inside one transaction.
 */
#region

using System;
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Marketing;

#endregion

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl.Base
{
    public class ProductRepository<T> : StandardRepository<T> where T : DayLightSystem
    {
        public ProductRepository(Abstract.IPersistenceService persistenceService) : base(persistenceService)
        {
        }

        public override void Add(T entity)
        {
            UpdateReferences(entity);
            DbSet.Add(entity);
            SaveChanges();
            // Runs after the first save so that the new file references are already in the
            // database when unreferenced binaries are selected.
            PersistenceService.BinaryEntityHandler.RemoveUnAssignedBinaries();
            SaveChanges();
        }

        public override void Update(T entity)
        {
            UpdateReferences(entity);
            SaveChanges();
            // Texts the update replaced are unlinked only by the save.
            PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();
            PersistenceService.BinaryEntityHandler.RemoveUnAssignedBinaries();
            SaveChanges();
        }

        public override void Delete(T entity)
        {
            var transaction = DbContext.Database.BeginTransaction();
            try
            {
                // ToList takes a snapshot so the loop does not run over the live Layers collection
                // while the removals may change it. ODLS layers carry measurement data and
                // material layers carry a material, and each is removed along with its layer.
                entity.Layers.Where(l => l.IsOdlsLayer).ToList()
                    .ForEach(l => { DbContext.LayerFiles.Remove(l.MeasurementData); });
                entity.Layers.Where(l => l.IsMaterialLayer).ToList()
                    .ForEach(l => { DbContext.LayerMaterials.Remove(l.Material); });

                entity.Layers.ToList()
                    .ForEach(l => { DbContext.Layers.Remove(l); });

                entity.Layers.Clear();

                entity.MarketingInfo.Files.ToList()
                    .ForEach(f => DbContext.MarketingInfoFiles.Remove(f));

                entity.MarketingInfo.Files.Clear();

                DbContext.Geometries.Remove(entity.Geometry);
                DbContext.DayLights.Remove(entity);

                SaveChanges();
                // Translations used only by the deleted parts become unreferenced only after the
                // deletes are saved.
                PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();
                SaveChanges();

                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                // Discards the pending deletes so a failed delete is not retried by the next
                // SaveChanges.
                PersistenceService.DiscardChanges();
                throw;
            }
            finally
            {
                transaction.Dispose();
            }
            // Runs after the commit, outside the transaction, so binaries that only the deleted
            // files referenced are removed; a failed delete rethrows before reaching it.
            PersistenceService.BinaryEntityHandler.RemoveUnAssignedBinaries();
        }

        public override void DeleteRange(System.Collections.Generic.IEnumerable<T> entities)
        {
            // Each entity is deleted in its own transaction, so a failure stops the loop and
            // leaves the earlier deletes committed.
            entities.ToList().ForEach(Delete);
        }

        private void UpdateReferences(T entity)
        {
            // find new binaries
            PersistenceService.BinaryEntityHandler.UpdateNewBinaries(entity.MarketingInfo.Files);

            // look for translatable content in new entity
            PersistenceService.CultureEntityHandler.UpdateTranslations(entity.MarketingInfo);
            PersistenceService.CultureEntityHandler.UpdateTranslations(entity.Geometry);
            PersistenceService.CultureEntityHandler.UpdateTranslations(entity.Layers);
            PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();
        }
    }
}
