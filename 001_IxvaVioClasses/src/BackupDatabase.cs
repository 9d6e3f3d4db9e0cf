/*
 * Turns a dot-separated name into a three-part Version and a file name, and offers shortened forms
 * of that version.
 */
using System;

namespace IxvaVio.Classes
{
    public class BackupDatabase
    {
        public string Filename;
        private Version _Version;

        public Version Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public Version MajorMinor
        {
            get { return new Version(Version.Major, Version.Minor, 0, 0); }
        }

        public string MajorMinorBuildString
        {
            get {
                return Version != null ? string.Format("{0}.{1}.{2}", Version.Major, Version.Minor, Version.Build) : "";
            }
        }

        public BackupDatabase(string VersionString)
        {
            string[] ary = VersionString.Split('.');
            // At least five parts are needed; with fewer, Version and Filename stay null.
            if (ary.Length <= 4) return;
            try
            {
                // The first part is skipped: "db.2.5.7.bak" gives Version 2.5.7 and Filename
                // "2.5.7.bak"; a non-numeric part is swallowed by the empty catch.
                Version = new Version(Int32.Parse(ary[1]), Int32.Parse(ary[2]), Int32.Parse(ary[3]));
                Filename = string.Format("{0}.{1}.{2}.{3}", ary[1], ary[2], ary[3], ary[4]);
            }
            catch { }
        }
    }
}
