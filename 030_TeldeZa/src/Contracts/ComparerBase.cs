/*
 * Base implementation of the comparison option interfaces. Derived comparers customize it by
 * overriding the protected Internal hooks. The constructor reads the option-name and option-value
 * lists once and caches them. The public marshaled methods then read those cached lists or forward
 * to the hooks. SetOption checks the cached name list before it calls SetOptionInternal, so a
 * derived class only receives names it advertised. The three collections hold per-comparer ignore
 * rules, and the execution callback is stored for derived code to use.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts
{
    public class ComparerBase : ICMP_ComparerBase, ICMP_ComparerBase2
    {
        /// <summary>
        /// Null when the hook returns null; every reader below uses ?. so a null list behaves like
        /// an empty one.
        /// </summary>
        private List<string> supportedOptionNames;
        private List<string> supportedOptionValues;


        public Dictionary<string, HashSet<string>> NotConflictingProperties { get; } = new();

        public Dictionary<string, HashSet<string>> PropertiesToIgnore { get; } = new();

        public HashSet<string> ObjectsToIgnore { get; } = new ();

        /// <summary>
        /// The hooks are virtual, so overrides run here, before any derived constructor body, and
        /// must not depend on state that body sets.
        /// </summary>
        public ComparerBase()
        {
            supportedOptionNames = GetSupportedOptionNamesInternal();
            supportedOptionValues = GetSupportedOptionValuesInternal();
        }

        protected virtual string GetOptionInternal(string optionName)
        {
            return null;
        }

        protected virtual List<string> GetSupportedOptionNamesInternal()
        {
            return null;
        }

        protected virtual List<string> GetSupportedOptionValuesInternal()
        {
            return null;
        }

        protected virtual bool SetOptionInternal(string optionName, string value)
        {
            return false;
        }

        protected ICMP_CompareExecutionCallback ExecutionCallback { get; set; }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOption([In][MarshalAs(UnmanagedType.BStr)] string argOptionName)
        {
            return GetOptionInternal(argOptionName);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_StringList GetSupportedOptionNames()
        {
            // Converts the cached list on every call and returns an empty StringList when no names
            // were supplied.
            return supportedOptionNames?.ToStringList() ?? new StringList();
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_StringList GetSupportedOptionValues()
        {
            return supportedOptionValues?.ToStringList() ?? new StringList();
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool IsOptionSupported([In][MarshalAs(UnmanagedType.BStr)] string argOptionName)
        {
            // List.Contains makes this an exact, case-sensitive match; with no list, every name is
            // unsupported.
            return supportedOptionNames?.Contains(argOptionName) ?? false;
        }

        public bool SetOption([In][MarshalAs(UnmanagedType.BStr)] string argOptionName, [In][MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            // An unsupported name returns false without reaching the hook, e.g. "Foo" when the
            // list holds only "Bar".
            if (!IsOptionSupported(argOptionName))
                return false;
            return SetOptionInternal(argOptionName, argValue);
        }

        public bool IsObjectKindIgnored(string objectKind)
        {
            return ObjectsToIgnore.Contains(objectKind);
        }

        public void SetCompareExecutionCallback([In][MarshalAs(UnmanagedType.Interface)] ICMP_CompareExecutionCallback argCallback)
        {
            ExecutionCallback = argCallback;
        }
    }
}
