/*
 * Wraps the standard writes for hierarchy elements with upkeep of binaries and translations.
 * SaveChanges is overridden to sweep unreferenced binaries after each save, so every save here
 * also runs that sweep, including the saves inside base.Add and base.Update. Delete clears the
 * element's files and texts step by step inside one transaction, then deletes the element through
 * the language-dependent object repository.
 */
#region

using System;
using System.Data.Entity;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Repository.Abstract;
using Dial.Weltarel.Data.Repository.SqlCompact.Impl.Base;

#endregion

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl
{
    public class HierarchyRepository : StandardRepository<HierarchyElement>
    {
        public HierarchyRepository(IPersistenceService persistenceService) : base(persistenceService)
        {
        }

        public override void Add(HierarchyElement entity)
        {
            // find new binaries
            PersistenceService.BinaryEntityHandler.UpdateNewBinaries(entity.Files);
            // look for translatable content in new entity
            PersistenceService.CultureEntityHandler.UpdateTranslations(entity.LangDependentInfos);
            PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();

            base.Add(entity);
        }

        public override void Update(HierarchyElement entity)
        {
            // find new binaries
            PersistenceService.BinaryEntityHandler.UpdateNewBinaries(entity.Files);
            //look for translatable content in new entity
            PersistenceService.CultureEntityHandler.UpdateTranslations(entity.LangDependentInfos);
            PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();

            base.Update(entity);
            // Texts the update replaced are unlinked only by the save.
            PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();
        }

        public override void Delete(HierarchyElement entity)
        {
            var transaction = DbContext.Database.BeginTransaction();
            try
            {
                // Clearing and saving the files first lets the overridden SaveChanges remove the
                // binaries that only those files referenced.
                entity.Files.Clear();
                SaveChanges();

                entity.LangDependentInfos.Clear();

                SaveChanges();

                // Texts unlinked by the clear that was just saved are now unused, so they can be
                // removed.
                PersistenceService.CultureEntityHandler.RemoveUnusedTranslations();
                SaveChanges();

                // Deletes through the LanguageDependentObjects repository once the element's files
                // and texts are already gone.
                PersistenceService.LanguageDependentObjects.Delete(entity);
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
        }

        public override void SaveChanges()
        {
            base.SaveChanges();
            // Saves before the sweep so the raw SQL sees the current file rows.
            PersistenceService.BinaryEntityHandler.RemoveUnAssignedBinaries();
        }
    }
}
