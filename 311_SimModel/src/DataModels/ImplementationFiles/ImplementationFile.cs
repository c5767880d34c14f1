/*
 * Loads an INI-style implementation description into memory. ParseIniFile splits the text into
 * sections, the Implementation section fills the string properties, and the numbered ParameterN
 * sections become an ordered list of name/value parameters. ImportFromIniFile runs that whole path
 * and resets all state first, so data from an earlier import never mixes with a new one. Parameter
 * lookup ignores case and returns the first match, and the typed accessors of
 * SimImplementationFile are built on it. Section names, by contrast, are matched with case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimModel.DataModels.ImplementationFiles
{
    public class ImplementationFile
    {
        /// <summary>
        /// Holds the raw lines of each section, keyed by section name with the default
        /// case-sensitive comparer. ParseIniFile fills it and the section readers consume it.
        /// </summary>
        private Dictionary<string, List<string>> sections;
        public string Description { get; set; } = string.Empty;
        public string ModelName { get; set; } = string.Empty;
        public string ModelType { get; set; } = string.Empty;
        public string ModelFilename { get; set; } = string.Empty;
        public string ReleaseVaultGuid { get; set; } = string.Empty;
        public string ReleaseItemGuid { get; set; } = string.Empty;
        public string ItemRevisionGuid { get; set; } = string.Empty;
        /// <summary>
        /// Keeps parameters in insertion order. AddParameter accepts duplicate names, but name
        /// lookups only ever see the first one.
        /// </summary>
        protected readonly List<ImplementationParameter> Parameters;

        public ImplementationFile()
        {
            sections = new Dictionary<string, List<string>>();
            Parameters = new List<ImplementationParameter>();
        }

        public int ParameterCount => Parameters.Count;

        public ImplementationParameter GetParameterByIndex(int index)
        {
            return Parameters[index];
        }

        public ImplementationParameter GetParameterByName(string name)
        {
            // Returns the first case-insensitive match, or null; for example "kind" finds a
            // parameter named "Kind".
            return Parameters.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public void Clear()
        {
            Description = string.Empty;
            ModelName = string.Empty;
            ModelType = string.Empty;
            ModelFilename = string.Empty;
            ReleaseVaultGuid = string.Empty;
            ReleaseItemGuid = string.Empty;
            ItemRevisionGuid = string.Empty;
            sections.Clear();
            ClearParameters();
        }

        public void ClearParameters()
        {
            Parameters.Clear();
        }

        public ImplementationParameter AddParameter(string name, string value)
        {
            var parameter = new ImplementationParameter(name, value);
            Parameters.Add(parameter);
            return parameter;
        }

        public void DeleteParameter(int index)
        {
            // An index outside the list is ignored instead of throwing.
            if (index >= 0 && index < Parameters.Count)
            {
                Parameters.RemoveAt(index);
            }
        }

        public void DeleteParameter(ImplementationParameter parameter)
        {
            // If the same instance was added twice, only its first occurrence is removed.
            if (Parameters.Contains(parameter))
            {
                Parameters.Remove(parameter);
            }
        }

        public bool ImportFromIniFile(string filePath)
        {
            // Clearing first means that a missing file or a failed parse leaves the object empty,
            // not holding the previous file's values.
            Clear();

            if (!ParseIniFile(filePath))
            {
                return false;
            }

            ReadImplementationSection();
            ReadParameterSections();
            // A file that was read still counts as a failed import when no ModelName entry
            // supplied a non-empty value.
            return !string.IsNullOrEmpty(ModelName);
        }

        private bool ParseIniFile(string filePath)
        {
            // A missing path returns false. Errors while reading an existing file propagate from
            // File.ReadAllLines as exceptions.
            if (!File.Exists(filePath))
            {
                return false;
            }

            var allLines = File.ReadAllLines(filePath);
            string sectionName = null;

            foreach (var line in allLines)
            {
                var result = IsSection(line, out var newSection);
                if (result)
                {
                    // A repeated header adds its lines to the existing list, so two
                    // [Implementation] blocks are merged.
                    if (!sections.ContainsKey(newSection))
                    {
                        sections.Add(newSection, new List<string>());
                    }
                    sectionName = newSection;
                }
                else if (string.IsNullOrEmpty(line))
                {
                    // Only a truly empty line closes the current section, and the lines after it
                    // are dropped until the next header. A line holding only spaces is kept as
                    // content.
                    sectionName = null;
                    continue;
                }
                else if (!string.IsNullOrEmpty(sectionName))
                {
                    // Lines before the first header are discarded, because sectionName is still
                    // null there.
                    sections[sectionName].Add(line);
                }
            }

            return true;
        }

        private bool IsSection(string line, out string sectionName)
        {
            // The brackets must be the first and last characters, with no surrounding whitespace.
            // "[]" yields an empty name, and the lines under it are then discarded.
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                sectionName = line.Substring(1, line.Length - 2);
                return true;
            }

            sectionName = string.Empty;
            return false;
        }

        private void ReadImplementationSection()
        {
            string implementationSectionName = "Implementation";
            if (!sections.ContainsKey(implementationSectionName))
            {
                return;
            }

            var implementationSection = sections[implementationSectionName];
            foreach (var line in implementationSection)
            {
                // Keys match apart from case but are not trimmed, so "ModelName = x" gives the key
                // "ModelName " and is skipped. Unknown keys are ignored, and a later duplicate key
                // overwrites an earlier one.
                if (ParseLine(line, out var n, out var v))
                {
                    if (string.Equals(n, "Description", StringComparison.OrdinalIgnoreCase))
                    {
                        Description = v;
                    }

                    if (string.Equals(n, "ModelName", StringComparison.OrdinalIgnoreCase))
                    {
                        ModelName = v;
                    }

                    if (string.Equals(n, "ModelType", StringComparison.OrdinalIgnoreCase))
                    {
                        ModelType = v;
                    }

                    if (string.Equals(n, "ModelFilename", StringComparison.OrdinalIgnoreCase))
                    {
                        ModelFilename = v;
                    }

                    if (string.Equals(n, "ReleaseVaultGUID", StringComparison.OrdinalIgnoreCase))
                    {
                        ReleaseVaultGuid = v;
                    }

                    if (string.Equals(n, "ReleaseItemGUID", StringComparison.OrdinalIgnoreCase))
                    {
                        ReleaseItemGuid = v;
                    }

                    if (string.Equals(n, "ItemRevisionGUID", StringComparison.OrdinalIgnoreCase))
                    {
                        ItemRevisionGuid = v;
                    }
                }
            }
        }

        private void ReadParameterSections()
        {
            int parameterCount = 0;

            while (true)
            {
                // Sections are read as Parameter0, Parameter1 and so on, stopping at the first
                // missing index. With Parameter0 and Parameter2 present, only Parameter0 is
                // loaded.
                string sectionKey = $"Parameter{parameterCount}";
                if (!sections.ContainsKey(sectionKey))
                {
                    break;
                }

                var section = sections[sectionKey];
                // Only the first two lines count, and they must be Name= with a non-empty value,
                // then Value=. Any other section is skipped, but numbering still advances.
                if (section.Count >= 2)
                {
                    var nameLine = section[0];

                    if (ParseLine(nameLine, out var nameIdent, out var nameValue) && string.Equals(nameIdent, "Name", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(nameValue))
                    {
                        var valueLine = section[1];
                        // The return value is ignored: when the line has no '=', valueIdent stays
                        // empty and the Value check below fails.
                        ParseLine(valueLine, out var valueIdent, out var valueValue);
                        if (string.Equals(valueIdent, "Value", StringComparison.OrdinalIgnoreCase))
                        {
                            AddParameter(nameValue, valueValue);
                        }
                    }
                }

                parameterCount++;
            }
        }

        private bool ParseLine(string line, out string name, out string value)
        {
            name = string.Empty;
            value = string.Empty;
            
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            // The line is split at the first '=', so "Value=a=b" gives name "Value" and value
            // "a=b". Neither part is trimmed.
            int position = line.IndexOf('=');
            if (position == -1)
            {
                return false;
            }

            name = line.Substring(0, position);
            value = line.Substring(position + 1);
            return true;
        }

        protected virtual ImplementationFile CreateNewImplementationFile()
        {
            return new ImplementationFile();
        }

        /// <summary>
        /// Updates the first case-insensitive match in place, or appends a new parameter when there
        /// is none.
        /// </summary>
        protected virtual void CreateOrUpdateParameter(string name, string value)
        {
            var parameter = GetParameterByName(name);
            if (parameter == null)
            {
                Parameters.Add(new ImplementationParameter(name, value));
            }
            else
            {
                parameter.Value = value;
            }
        }
    }

    /// <summary>
    /// Reads and writes fixed parameter names. A missing parameter or a null value reads as an
    /// empty string, and setting a value creates the parameter if needed. Names containing spaces,
    /// such as "Spice Prefix", must match apart from case.
    /// </summary>
    public class SimImplementationFile : ImplementationFile
    {
        protected override ImplementationFile CreateNewImplementationFile()
        {
            return new SimImplementationFile();
        }

        public string Kind
        {
            get => GetParameterByName("Kind")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("Kind", value);
        }

        public string SubKind
        {
            get => GetParameterByName("SubKind")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("SubKind", value);
        }

        public string SpicePrefix
        {
            get => GetParameterByName("Spice Prefix")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("Spice Prefix", value);
        }

        public string NetList
        {
            get => GetParameterByName("Netlist")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("Netlist", value);
        }

        public string ExcludedParts
        {
            get => GetParameterByName("Excluded Parts")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("Excluded Parts", value);
        }

        public string Syntax
        {
            get => GetParameterByName("Syntax")?.Value ?? string.Empty;
            set => CreateOrUpdateParameter("Syntax", value);
        }
    }
}
