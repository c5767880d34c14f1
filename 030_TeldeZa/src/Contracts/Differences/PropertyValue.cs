/*
 * Holds one named property value with display text and metadata, reachable through getters and
 * setters for ICMP_PropertyValue. ObjectDifference copies entries by name, value and metadata
 * only, so a copy's display text falls back to its name.
 */
using System;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Differences
{
    public class PropertyValue : ICMP_PropertyValue
    {
        /// <summary>
        /// Leaves every field null; callers fill it in through the setters, as AddNewPropertyValue
        /// does.
        /// </summary>
        public PropertyValue()
        {
        }

        public PropertyValue(string name, string displayText, string value, string metadata = null)
        {
            Name = name;
            // A null or empty display text falls back to the name, so name "Width" with display
            // text "" shows "Width".
            DisplayText = String.IsNullOrEmpty(displayText) ? name : displayText;
            Value = value;
            Metadata = metadata;
        }


        public string Name { get; private set; }

        public string DisplayText { get; private set; }

        public string Value { get; private set; }

        public string Metadata { get; private set; }


        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetMetadata()
        {
            return Metadata;
        }

        public void SetMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Metadata = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName()
        {
            return Name;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetValue()
        {
            return Value;
        }

        public void SetName([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Name = argValue;
        }

        public void SetValue([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Value = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDisplayText()
        {
            return DisplayText;
        }

        public void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            DisplayText = argValue;
        }

        public override string ToString()
        {
            // Formats the display text followed by the quoted value, for example Width "10".
            return DisplayText + " \"" + Value + "\"";
        }
    }
}
