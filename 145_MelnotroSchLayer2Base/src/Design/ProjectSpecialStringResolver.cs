/*
 * Lazily loads name-to-value pairs from a .SpecialStrings JSON file in the project file's folder
 * and answers lookups from two case-insensitive dictionaries. Every public lookup calls Initialize
 * first, which loads at most once under a lock. The Parameters object fills one dictionary and
 * ManagedParameters fills the other.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using NLog;

namespace Melnotro.Sch.Layer2Base.Design
{
    /// <summary>
    /// Reads the .SpecialStrings file which may optionally be located alongside the project file. We read
    /// the Parameters and ManagedParameters objects and supply their values by name.
    /// </summary>
    public class ProjectSpecialStringResolver
    {
        readonly ConcurrentDictionary<string, string> specialStrings = new(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, string> managedParameters = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set after any load attempt, even one that found no file or failed to parse. With a null
        /// or empty projectPath it stays false, so each lookup takes the lock again and finds
        /// nothing.
        /// </summary>
        bool isInitialized;
        private readonly string projectPath;



        public ProjectSpecialStringResolver(string projectPath)
        {
            this.projectPath = projectPath;
        }

        private void Initialize()
        {
            // Unlocked fast path; the flag is tested again inside the lock, so two threads racing
            // here load the file only once.
            if (isInitialized) return;
            lock (this)
            {
                if (isInitialized || string.IsNullOrEmpty(this.projectPath)) return;

                var fpath = Path.Combine(Path.GetDirectoryName(this.projectPath), ".SpecialStrings");
                if (File.Exists(fpath))
                {
                    this.LoadDataFromFile(fpath);
                }

                isInitialized = true;
            }
        }

        private void LoadDataFromFile(string filePath)
        {
            try
            {
                JObject data = JObject.Parse(File.ReadAllText(filePath));
                if (data.TryGetValue("Parameters", out var paraDictValue))
                {
                    foreach (var entry in paraDictValue.Children())
                    {
                        if (entry is JProperty property)
                        {
                            // For names that differ only in case, the first property wins: with
                            // both "Port" and "PORT" present, the value of whichever comes first
                            // is kept.
                            if (!this.specialStrings.ContainsKey(property.Name))
                            {
                                this.specialStrings.TryAdd(property.Name, property.Value.ToObject<string>());
                            }
                        }
                    }
                }

                if (data.TryGetValue("ManagedParameters", out var mangedParaDictValue))
                {
                    foreach (var entry in mangedParaDictValue.Children())
                    {
                        if (entry is JProperty property)
                        {
                            if (!this.managedParameters.ContainsKey(property.Name))
                            {
                                this.managedParameters.TryAdd(property.Name, property.Value.ToObject<string>());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read, parse or conversion error is logged and swallowed. Entries added
                // before the failure stay, and Initialize still marks the resolver as initialized,
                // so the file is never retried.
                LogManager.GetCurrentClassLogger().Error(ex, $"Special string resolver failed: {ex.Message}");
            }
        }

        public bool TryGet(string name, out string value)
        {
            Initialize();
            return this.specialStrings.TryGetValue(name, out value!);
        }

        public bool TryGetManagedParameter(string name, out string value)
        {
            Initialize();
            return this.managedParameters.TryGetValue(name, out value!);
        }

        /// <summary>
        /// Forces the load, then returns the live dictionary rather than a copy.
        /// </summary>
        public IReadOnlyDictionary<string, string> ManagedParametersDictionary
        {
            get
            {
                Initialize();
                return this.managedParameters;
            }
        }
    }
}
