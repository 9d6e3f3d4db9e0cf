/*
 * Holds a versioned SQL change script, parsing its version and cloud/local flag from a
 * resource-style name and splitting its text into batches on "GO;". Setting Script rebuilds
 * ScriptArray and reading Script rejoins those batches, so ScriptArray is the stored form and
 * _Script only caches the last assigned text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IxvaVio.Classes
{
    public class ChangeScript
    {
        public string ResourceName;
        private Version _Version;
        public List<String> ScriptArray
        {
            get { return _ScriptArray; }
        }
        public string Script
        {
            get
            {
                // A single batch is returned unchanged; otherwise each batch is followed by a line
                // break, so the result differs from the assigned text once separators are
                // stripped.
                if (_ScriptArray.Count == 1)
                    return _ScriptArray[0];
                StringBuilder s = new StringBuilder();
                foreach (string x in _ScriptArray)
                {
                    s.AppendLine(x);
                }
                return s.ToString();
            }
            set
            {
                // Assigning the same text again keeps the existing batches; since _Script starts
                // empty, assigning an empty string leaves ScriptArray empty.
                if (_Script == value)
                    return;
                _Script = value;
                _ScriptArray.Clear();
                // For example "A GO; B GO;" splits into "A " and " B ", stored trimmed as "A" and
                // "B"; whitespace-only pieces are dropped.
                string[] y = _Script.Split(new string[] { "GO;" }, StringSplitOptions.RemoveEmptyEntries);
                if (y != null && y.GetLength(0) > 0)
                {
                    foreach (string x in y)
                    {
                        string z = x.Trim();
                        if (!string.IsNullOrWhiteSpace(z))
                            _ScriptArray.Add(z);
                    }
                }
                else
                {
                    // Reached when splitting leaves no pieces, such as text that is only "GO;",
                    // and the raw text becomes the sole batch.
                    _ScriptArray.Add(_Script);
                }
            }
        }

        public Version Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private bool _Cloud = false;
        public bool Cloud
        {
            get { return _Cloud; }
            set { _Cloud = value; }
        }

        public Version MajorMinor
        {
            get { return new Version(Version.Major, Version.Minor, 0, 0); }
        }

        public string MajorMinorBuildString
        {
            get { return string.Format("{0}.{1}.{2}", Version.Major, Version.Minor, Version.Build); }
        }

        private List<String> _ScriptArray = new List<String>();
        private string _Script = "";

        public ChangeScript(string VersionString)
        {
            // Expects a name like "3_4.Cloud.12.sql": the text before '_' is the major part, and
            // the text up to the first '.' is the minor part.
            string Major = VersionString.Substring(0, VersionString.IndexOf('_'));
            string Minor = VersionString.Substring(VersionString.IndexOf('_') + 1, VersionString.IndexOf('.') - VersionString.IndexOf('_') - 1);
            VersionString = VersionString.Substring(VersionString.IndexOf('.') + 1);
            if (VersionString.StartsWith("Cloud"))
            {
                Cloud = true;
                // Drops the six characters "Cloud." (or "Local." below) so the build number starts
                // the rest, e.g. "12.sql".
                VersionString = VersionString.Remove(0, 6);
            }
            else if (VersionString.StartsWith("Local"))
            {
                Cloud = false;
                VersionString = VersionString.Remove(0, 6);
            }
            // Build is the text before the next '.', giving Version 3.4.12 in the example; without
            // that dot or numeric parts, Substring or Int32.Parse throws.
            string Build = VersionString.Substring(0, VersionString.IndexOf('.'));
            Version = new Version(Int32.Parse(Major), Int32.Parse(Minor), Int32.Parse(Build));
        }

        public override string ToString()
        {
            return string.Format("{0}: {1} - {2} - {3}", base.ToString(), Version.ToString(), this.ResourceName, this.Script);
        }
    }
}
