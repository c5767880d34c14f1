/*
 * Static helpers. One reads the logon account of a Windows service through WMI, and logs and
 * returns null on failure. The other flattens a CAD entity tree into a list by depth-first
 * recursion over Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using SelsaRix.InternalLogger;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Importer.Helpers
{
    class Utils
    {
        public static string GetSelsaRixUploaderServiceName()
        {
            try
            {
                var query = new ManagementObject(@"Win32_Service.Name='SelsaRixBackgroundUploader'");
                // The startname property holds the account the service runs under, and the
                // null-conditional yields null when WMI has no value for it.
                var accountName = query["startname"]?.ToString();
                
                return accountName;
            }
            catch (Exception e)
            {
                Log.Error($"Extractor.GetSelsaRixUploaderServiceName(). Failed to get name of uploader service with message {e.Message}.");
            }
            return null;
        }

        public static List<ICADEntity> GetFlatHierarchy(ICADEntity root, bool includeRoot = true)
        {
            var result = new List<ICADEntity>();
            // The root is added before the null check, so a null root with includeRoot true
            // returns a list holding one null entry.
            if (includeRoot)
            {
                result.Add(root);
            }

            if (root == null)
                return result;

            GetFlatHierarchyHelper(root, result);
            return result;
        }

        private static void GetFlatHierarchyHelper(ICADEntity root, List<ICADEntity> flatList)
        {
            if (root == null)
                return;

            // exit recursion
            if (root.Items == null || root.Items.Count() == 0)
                return;

            foreach (var item in root.Items)
            {
                // Each child is added before its own children, giving pre-order. A part used in
                // several instances appears once per instance.
                flatList.Add(item.Entity);
                GetFlatHierarchyHelper(item.Entity, flatList);
            }

        }
}
}
