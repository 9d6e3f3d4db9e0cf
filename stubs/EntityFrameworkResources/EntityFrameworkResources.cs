// Stand-in for the schema resources that Mono's System.Data.Entity (EF4) lacks: its build carries
// none of the XSDs and provider manifests that the framework's assembly embeds, so no
// ObjectContext can load its metadata. The same resources, under the same names, ship in the
// EntityFramework 6.4.4 package; Install serves them through AppDomain.ResourceResolve. EF4 does
// not know the HierarchyId type of EF6's SQL Server provider manifest, so those entries are left
// out of the manifest it is given.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace EntityFrameworkResources
{
    public static class SchemaResources
    {
        private const string ProviderManifest = "System.Data.Resources.SqlClient.SqlProviderServices.ProviderManifest.xml";
        private static bool _Installed;
        private static Assembly _EntityFramework;
        private static Assembly _SqlServer;

        /// <summary>
        /// Serves the resources from now on; call it before the first ObjectContext is made.
        /// </summary>
        public static void Install()
        {
            lock (typeof(SchemaResources))
            {
                if (_Installed)
                    return;
                // CodeBase, not Location: a test runner may run a shadow copy of this assembly alone.
                string folder = Path.GetDirectoryName(new Uri(typeof(SchemaResources).Assembly.CodeBase).LocalPath);
                _EntityFramework = Assembly.LoadFrom(Path.Combine(folder, "EntityFramework.dll"));
                _SqlServer = Assembly.LoadFrom(Path.Combine(folder, "EntityFramework.SqlServer.dll"));
                AppDomain.CurrentDomain.ResourceResolve += Resolve;
                _Installed = true;
            }
        }

        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            if (args.Name == ProviderManifest)
                return new ManifestAssembly(_SqlServer);
            if (_EntityFramework.GetManifestResourceInfo(args.Name) != null)
                return _EntityFramework;
            if (_SqlServer.GetManifestResourceInfo(args.Name) != null)
                return _SqlServer;
            return null;
        }

        /// <summary>
        /// Hands out EF6's SQL Server provider manifest without its HierarchyId type and functions.
        /// </summary>
        private class ManifestAssembly : Assembly
        {
            private readonly Assembly _Source;

            public ManifestAssembly(Assembly source)
            {
                _Source = source;
            }

            public override Stream GetManifestResourceStream(string name)
            {
                string manifest;
                using (StreamReader reader = new StreamReader(_Source.GetManifestResourceStream(name)))
                    manifest = reader.ReadToEnd();
                manifest = Regex.Replace(manifest, @"\s*<Type Name=""hierarchyid""[^>]*>.*?</Type>", "", RegexOptions.Singleline);
                manifest = Regex.Replace(manifest, @"<!-- HierarchyId Functions -->.*?(?=<!-- Spatial Functions -->)", "", RegexOptions.Singleline);
                return new MemoryStream(Encoding.UTF8.GetBytes(manifest));
            }
        }
    }
}
