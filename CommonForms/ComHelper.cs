/*
 * Marks a COM class safe for scripting and for initialization by adding each category as a subkey
 * of the class's "Implemented Categories" key under HKEY_CLASSES_ROOT, and removes those subkeys
 * again on unregistration; both paths build the key through CategoriesKey.
 */
using System;
using Microsoft.Win32;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// Marks a COM control safe for scripting and for initialization, through the component
    /// categories under its CLSID.
    /// </summary>
    public static class ComHelper
    {
        private static readonly string[] safeCategories =
        {
            "{7DD95801-9882-11CF-9FA9-00AA006C42C4}",   // safe for scripting
            "{7DD95802-9882-11CF-9FA9-00AA006C42C4}"    // safe for initialization
        };

        public static void RegisterSafeForScripting(Type t)
        {
            // CreateSubKey opens the key, creating it and any missing parent keys.
            using (RegistryKey categories = Registry.ClassesRoot.CreateSubKey(CategoriesKey(t)))
            {
                foreach (string category in safeCategories)
                    categories.CreateSubKey(category).Close();
            }
        }

        public static void UnregisterSafeForScripting(Type t)
        {
            using (RegistryKey categories = Registry.ClassesRoot.OpenSubKey(CategoriesKey(t), true))
            {
                // The key is null where it doesn't exist; passing false lets a category that is
                // already gone be skipped without an exception.
                if (categories != null)
                    foreach (string category in safeCategories)
                        categories.DeleteSubKey(category, false);
            }
        }

        private static string CategoriesKey(Type t)
        {
            // Format "B" wraps the GUID in braces; it is upper-cased to match the usual form of
            // CLSID key names.
            return @"CLSID\" + t.GUID.ToString("B").ToUpperInvariant() + @"\Implemented Categories";
        }
    }
}
