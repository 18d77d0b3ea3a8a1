/*
 * Keeps file binaries shared and tidy in the SQL Compact store. UpdateNewBinaries runs before a
 * save and points unsaved files at one binary per MD5 hash, first among the new files themselves
 * and then among binaries already stored, so equal content is kept once. RemoveUnAssignedBinaries
 * runs after a save. It uses raw SQL to delete every marketing, hierarchy and layer binary row
 * that no file row references, then saves.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Dial.Weltarel.Data.Model.Marketing;

#endregion

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl.Handler
{
    public class BinaryEntityHandler
    {
        private readonly SqlCompactPersistenceService _persistenceService;

        public BinaryEntityHandler(SqlCompactPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        /// <summary>
        /// The SQL sees only saved rows, so a binary referenced only by unsaved file changes counts
        /// as unreferenced; callers save first.
        /// </summary>
        public void RemoveUnAssignedBinaries()
        {
            RemoveUnAssignedMarketingFileBinaries();
            RemoveUnAssignedHierarchyFileBinaries();
            RemoveUnAssignedLayerFileBinaries();
            _persistenceService.SaveChanges();
        }

        private void RemoveUnAssignedMarketingFileBinaries()
        {
            var getUnAssignedBinaries = "SELECT Id FROM MarketingInfoBinary " +
                                        "WHERE Id NOT IN (SELECT DISTINCT MarketingInfoBinaryId FROM MarketingInfoFile)";

            var deleteUnAssignedBinary = "DELETE FROM MarketingInfoBinary WHERE Id = @p0";

            // Reads the ids first and then deletes them one at a time, each as a parameterised
            // command that passes the id as @p0.
            var unAssignedBinaries = _persistenceService.SqlQuery<int>(getUnAssignedBinaries);

            foreach (var unAssignedBinary in unAssignedBinaries)
            {
                _persistenceService.ExecuteSqlCommand(deleteUnAssignedBinary, unAssignedBinary);
            }
        }

        private void RemoveUnAssignedHierarchyFileBinaries()
        {
            var getUnAssignedBinaries = "SELECT Id FROM HierarchyFileBinary " +
                                        "WHERE Id NOT IN (SELECT DISTINCT HierarchyFileBinaryId FROM HierarchyFile)";

            var deleteUnAssignedBinary = "DELETE FROM HierarchyFileBinary WHERE Id = @p0";

            var unAssignedBinaries = _persistenceService.SqlQuery<int>(getUnAssignedBinaries);

            foreach (var unAssignedBinary in unAssignedBinaries)
            {
                _persistenceService.ExecuteSqlCommand(deleteUnAssignedBinary, unAssignedBinary);
            }
        }

        private void RemoveUnAssignedLayerFileBinaries()
        {
            var getUnAssignedBinaries = "SELECT Id FROM LayerFileBinary " +
                                        "WHERE Id NOT IN (SELECT DISTINCT LayerFileBinaryId FROM LayerFile)";

            var deleteUnAssignedBinary = "DELETE FROM LayerFileBinary WHERE Id = @p0";

            var unAssignedBinaries = _persistenceService.SqlQuery<int>(getUnAssignedBinaries);

            foreach (var unAssignedBinary in unAssignedBinaries)
            {
                _persistenceService.ExecuteSqlCommand(deleteUnAssignedBinary, unAssignedBinary);
            }
        }

        public void UpdateNewBinaries(ISet<HierarchyFile> files)
        {
            // A binary Id of 0 marks a binary not yet saved; each file must have BinaryData set,
            // because a null one throws here.
            var newFiles = files.Where(file => file.BinaryData.Id == 0).ToList();

            foreach (var newFile in newFiles)
            {
                // Example: new files A and B share a hash but carry binaries X and Y. For A, the
                // loop finds B holding Y, so A takes Y. For B, A now holds Y as well, so nothing
                // changes, and both files end up on Y.
                var existingFilesEntries = newFiles.Except(new[] {newFile}).ToList();
                var existingFileWithDifferentBinaryData = existingFilesEntries.FirstOrDefault
                    (f => f.Md5Hash == newFile.Md5Hash && f.BinaryData != newFile.BinaryData);

                if (existingFileWithDifferentBinaryData != null)
                {
                    newFile.BinaryData = existingFileWithDifferentBinaryData.BinaryData;
                }
            }

            foreach (var newFileBinary in newFiles)
            {
                // Queries the stored binaries once per new file; a match by hash replaces the
                // binary chosen in the first loop, so stored data wins over new data.
                var existingFileBinary = _persistenceService.HierarchyFileBinaries.GetAll().FirstOrDefault
                    (file => file.Md5Hash == newFileBinary.Md5Hash);

                if (existingFileBinary != null)
                {
                    newFileBinary.BinaryData = existingFileBinary;
                }
            }
        }

        public void UpdateNewBinaries(ISet<MarketingInfoFile> files)
        {
            // Makes the same two passes as the hierarchy overload, this time against marketing
            // binaries.
            var newFiles = files.Where(file => file.BinaryData.Id == 0).ToList();

            foreach (var newFile in newFiles)
            {
                var existingFilesEntries = newFiles.Except(new[] { newFile }).ToList();
                var existingFileWithDifferentBinaryData = existingFilesEntries.FirstOrDefault
                    (f => f.Md5Hash == newFile.Md5Hash && f.BinaryData != newFile.BinaryData);

                if (existingFileWithDifferentBinaryData != null)
                {
                    newFile.BinaryData = existingFileWithDifferentBinaryData.BinaryData;
                }
            }

            foreach (var newFileBinary in newFiles)
            {
                var existingFileBinary = _persistenceService.MarketingInfoBinaries.GetAll().FirstOrDefault
                    (file => file.Md5Hash == newFileBinary.Md5Hash);

                if (existingFileBinary != null)
                {
                    newFileBinary.BinaryData = existingFileBinary;
                }
            }
        }
    }
}
