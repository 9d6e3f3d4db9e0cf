/*
 * Loads the change scripts embedded in this assembly and reads each one's full text. ScriptPrefix
 * narrows which resources are loaded. A comparer treats scripts with the same major and minor
 * version as equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using System.IO;

namespace IxvaVio.Classes
{
    public class ChangeScriptsHelper
    {
        public List<ChangeScript> ChangeScripts = new List<ChangeScript>();

        public ChangeScriptsHelper(string ScriptPrefix = "")
        {
            ChangeScripts.Clear();

            Assembly _assembly = GetType().Assembly;

            string ResourceNamePrefix = "IxvaVio.Change_Scripts._";
            StreamReader reader;

            // ScriptPrefix is appended to the fixed prefix, so the default empty string loads
            // every change script.
            IEnumerable<string> resourceNames = _assembly.GetManifestResourceNames()
                                                    .Where(r => r.StartsWith(ResourceNamePrefix + ScriptPrefix));

            foreach (string resource in resourceNames)
            {
                reader = new StreamReader(_assembly.GetManifestResourceStream(resource));

                // Only the fixed prefix is cut off, so any ScriptPrefix text stays in the name
                // passed to ChangeScript.
                var newChangeScript = new ChangeScript(resource.Substring(ResourceNamePrefix.Length, resource.Length - ResourceNamePrefix.Length))
                {
                    ResourceName = resource,
                    Script = reader.ReadToEnd()
                };

                ChangeScripts.Add(newChangeScript);
            }
        }
    }

    public class ChangeScriptMajorMinorComparer : IEqualityComparer<ChangeScript>
    {
        #region IEqualityComparer<ChangeScript> Members

        public bool Equals(ChangeScript x, ChangeScript y)
        {
            return x.MajorMinor == y.MajorMinor; ;
        }

        public int GetHashCode(ChangeScript obj)
        {
            // Scripts that are equal by MajorMinor must share this hash; for version 3.5 it is 3 ^
            // 5 = 6.
            return obj.Version.Major ^ obj.Version.Minor;
        }

        #endregion IEqualityComparer<ChangeScript> Members
    }
}
