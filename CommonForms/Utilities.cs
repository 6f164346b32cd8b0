using System;
using System.IO;
using System.Reflection;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// The names under which the company's programs and assemblies are shipped.
    /// </summary>
    public static class CompanyBrand
    {
        public const string AssemblyPrefix = "Talrelor.";

        /// <summary>
        /// The console client's process name, without ".exe".
        /// </summary>
        public const string ClientProcessName = "TalrelorConsole";
    }

    public static class Utilities
    {
        private static bool demandLoading;

        /// <summary>
        /// Lets the assemblies that stand beside this one load on demand, also in a host that
        /// runs from another folder (a COM container).
        /// </summary>
        public static void DemandLoad()
        {
            if (demandLoading)
                return;
            demandLoading = true;

            string folder = Path.GetDirectoryName(typeof(Utilities).Assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string path = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }
    }
}
