using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// The console's texts: the string tables of the assemblies that registered them, and the
    /// instrument enumerations' texts.
    /// </summary>
    public static class Resources
    {
        private static readonly List<ResourceManager> stringTables = new List<ResourceManager>();
        private static readonly Dictionary<string, string> enumerations = LoadEnumerations();

        /// <summary>
        /// Registers the assembly's string table, its embedded "AssemblyName.Strings" resources.
        /// </summary>
        public static void Initialize(Assembly assembly)
        {
            string baseName = assembly.GetName().Name + ".Strings";

            lock (stringTables)
            {
                if (!stringTables.Exists(table => table.BaseName == baseName))
                    stringTables.Add(new ResourceManager(baseName, assembly));
            }
        }

        /// <summary>
        /// The text of a key from the first registered string table that holds it; null where none does.
        /// </summary>
        public static string GetString(string key)
        {
            lock (stringTables)
            {
                foreach (ResourceManager table in stringTables)
                {
                    string text = table.GetString(key);
                    if (text != null)
                        return text;
                }
            }

            return null;
        }

        /// <summary>
        /// The text that the instruments use for a member of one of their enumerations, e.g.
        /// ("tLampState", "LampOn_3").
        /// </summary>
        public static string GetICSEnumeration(string enumeration, string member)
        {
            return enumerations[enumeration + "." + member];
        }

        private static Dictionary<string, string> LoadEnumerations()
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            XmlDocument table = new XmlDocument();
            table.Load(typeof(Resources).Assembly.GetManifestResourceStream("Talrelor.ACQUITY.Enumerations.xml"));

            foreach (XmlElement enumeration in table.DocumentElement.ChildNodes)
                foreach (XmlAttribute member in enumeration.Attributes)
                    texts.Add(enumeration.Name + "." + member.Name, member.Value);

            return texts;
        }
    }

    public static class AcquityResources
    {
        /// <summary>
        /// Makes the console's resources follow the user's regional setting.
        /// </summary>
        public static void SetCulture()
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
        }
    }
}
