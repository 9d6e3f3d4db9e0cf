/*
 * Reads the configuration scripts embedded in this assembly into a static list shared across all
 * instances. Each new ConfigurationScriptHelper empties and refills that list. It starts with an
 * empty entry whose fields are unset, followed by one entry per resource holding its text and a
 * version and name parsed from the resource name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using System.IO;

namespace IxvaVio.Classes
{
    public class ConfigurationScriptHelper
    {
        public ConfigurationScriptHelper()
        {
            ConfigurationScripts.Clear();
            ConfigurationScripts.Add(new ConfigurationScript());

            Assembly _assembly = GetType().Assembly;

            string ResourceNamePrefix = "IxvaVio.Configuration_Scripts._";
            StreamReader reader;

            IEnumerable<string> resourceNames = _assembly.GetManifestResourceNames()
                                                    .Where(r => r.StartsWith(ResourceNamePrefix));

            foreach (string resource in resourceNames)
            {
                reader = new StreamReader(_assembly.GetManifestResourceStream(resource));
                var newChangeScript = new ConfigurationScript(resource.Substring(ResourceNamePrefix.Length, resource.Length - ResourceNamePrefix.Length))
                {
                    ResourceName = resource,
                    Script = reader.ReadToEnd()
                };
                ConfigurationScripts.Add(newChangeScript);
            }
        }

        public static List<ConfigurationScript> ConfigurationScripts = new List<ConfigurationScript>();

        public class ConfigurationScript
        {
            public Version Version;
            public string ResourceName;
            public string Script;

            public string Name { get; set; }

            public ConfigurationScript()
            {
            }

            /// <summary>
            /// Parses names like "2_10.Setup.sql": the underscore is at 1, the first dot at 4 and
            /// the last dot at 10, giving version 2.10 and Name "Setup". A missing underscore or
            /// dot makes Substring throw.
            /// </summary>
            public ConfigurationScript(string VersionString)
            {
                int underscoreIndex = VersionString.IndexOf('_');
                int firstDotIndex = VersionString.IndexOf('.');
                int lastDotIndex = VersionString.LastIndexOf('.');

                string major = VersionString.Substring(0, underscoreIndex);
                string minor = VersionString.Substring(underscoreIndex + 1, firstDotIndex - underscoreIndex - 1);
                // Build and Revision stay undefined (-1) with this two-part constructor.
                Version = new Version(int.Parse(major), int.Parse(minor));

                Name = VersionString.Substring(firstDotIndex + 1, lastDotIndex - firstDotIndex - 1);
            }
        }
    }
}
