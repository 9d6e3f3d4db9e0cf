/*
 * Finds the backup databases embedded in this assembly as manifest resources and can copy any
 * embedded resource out to a file. The constructor builds BackupDatabases once, from resource
 * names alone, without reading their contents. SaveResourceToFile later reads a resource by its
 * full name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using System.IO;

namespace IxvaVio.Classes
{
    public class BackupDatabaseHelper
    {
        /// <summary>
        /// Holds one entry per matching resource, ordered oldest to newest once the constructor
        /// finishes.
        /// </summary>
        public List<BackupDatabase> BackupDatabases = new List<BackupDatabase>();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public BackupDatabaseHelper()
        {
            Assembly _assembly = GetType().Assembly;
            string ResourceNamePrefix = "IxvaVio.Base_Backups._";

            IEnumerable<string> resourceNames = _assembly.GetManifestResourceNames()
                                                   .Where(r => r.StartsWith(ResourceNamePrefix));
            // Entries collect here unsorted. They are then ordered by Major, Minor and Build, with
            // Revision ignored and the original order kept for ties.
            List<BackupDatabase> tList = new List<BackupDatabase>();
            foreach (string resource in resourceNames)
            {
                // Only the part after the prefix is handed to BackupDatabase, so
                // "IxvaVio.Base_Backups._X" becomes "X".
                BackupDatabase newBackupDatabase = new BackupDatabase(resource.Substring(ResourceNamePrefix.Length, resource.Length - ResourceNamePrefix.Length));
                tList.Add(newBackupDatabase);
            }

            //Sort by version old->new
            BackupDatabases = tList.OrderBy(db => db.Version.Major)
                                    .ThenBy(db => db.Version.Minor)
                                    .ThenBy(db => db.Version.Build)
                                    .ToList();
        }

        /// <summary>
        /// Save a resource to file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="resourceName"></param>
        public bool SaveResourceToFile(string fileName, string resourceName)
        {
            Assembly _assembly = GetType().Assembly;

            try
            {
                using (var input = _assembly.GetManifestResourceStream(resourceName))
                using (var output = new FileStream(fileName, FileMode.Create))
                    input.CopyTo(output);
                return true;
            }
            catch { }

            return false;
        }
    }
}
