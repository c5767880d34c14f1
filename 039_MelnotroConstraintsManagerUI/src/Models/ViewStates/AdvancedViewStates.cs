/*
 * Persists constraints-UI view state as JSON in the "UISettings" section of the settings service:
 * a map of rule-type positions and a map of per-group expander states. Both maps are loaded lazily
 * on first use and cached in fields, and every write serializes the whole map back. Reads catch
 * and trace any exception and fall back to defaults, while writes let serializer or
 * settings-service exceptions propagate to the caller.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Melnotro.ConstraintsManager.UI.Models.ViewStates
{
    public class AdvancedViewStates
    {
        private const string ExpandedRuleClassGroupStateKey = "ExpandedRuleClassGroupState";

        // Json Dictionary Serialization
        private const string RuleClassPositionKey = "RuleClassPositionState";

        private readonly ISettingsService settingsService;
 

        /// <summary>
        /// Null until the first get or set of an expander state loads it.
        /// </summary>
        private Dictionary<string, bool?> ruleClassExpanderStates = null;

        /// <summary>
        /// Null until GetRuleTypesPositions loads it or SetRuleTypesPositions replaces it.
        /// </summary>
        private Dictionary<RuleType, int> ruleTypePosition;

        public AdvancedViewStates(ISettingsService settingsService)
        {
            this.settingsService = settingsService;
        }

        public Dictionary<RuleType, int> GetRuleTypesPositions()
        {
            // Starts with an empty map that is replaced by the saved one if it deserializes. The
            // cached instance is returned, so caller edits change the cache without being saved.
            if(ruleTypePosition == null)
            {
                ruleTypePosition = new Dictionary<RuleType, int>();
                var savedPositions = TryGetObjectFromSettings<Dictionary<RuleType, int>>("UISettings", RuleClassPositionKey);
                if (savedPositions != null)
                {
                    ruleTypePosition = savedPositions;
                }
            }

            return ruleTypePosition;
        }
        
        public void SetRuleTypesPositions(Dictionary<RuleType, int> positions)
        {
            // A null map is ignored. The map is saved before it is cached, so if the write throws,
            // the cache keeps its old value.
            if (positions == null)
            {
                return;
            }

            SetObjectToSettings("UISettings", RuleClassPositionKey, positions);
            
            ruleTypePosition = positions;
        }

        /// <summary>
        /// This checks the position key. Read errors
        /// count as not initialized.
        /// </summary>
        public bool IsRuleClassPositionsInitialized()
        {
            try
            {
                // Only checks that some text is stored; it does not check that the text
                // deserializes.
                var savedStates = settingsService.ReadSection("UISettings", RuleClassPositionKey);
                if (!string.IsNullOrEmpty(savedStates))
                {
                    return true;
                }
          
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            return false;
        }                 

        public bool? GetExpandedRuleClassGroupState(string groupName)
        {
            if (ruleClassExpanderStates == null)
            {
                ruleClassExpanderStates = LoadRuleClassExpanderStates();
            }
            
            // An unknown group gives false rather than null, while a stored null value is returned
            // as null.
            if (ruleClassExpanderStates.ContainsKey(groupName))
            {
                return ruleClassExpanderStates[groupName];
            }

            return false;
        }

        public void SetExpandedRuleClassGroupState(string groupName, bool state)
        {
            if (ruleClassExpanderStates == null)
            {
                ruleClassExpanderStates = LoadRuleClassExpanderStates();
            }

            // Adds the group or overwrites its state, then writes the entire map back rather than
            // just this entry.
            if (!ruleClassExpanderStates.ContainsKey(groupName))
            {
                ruleClassExpanderStates.Add(groupName, state);
            }
            else
            {
                ruleClassExpanderStates[groupName] = state;
            }

            SetObjectToSettings("UISettings", ExpandedRuleClassGroupStateKey, ruleClassExpanderStates);
        }

        private Dictionary<string, bool?> LoadRuleClassExpanderStates()
        {
            if (settingsService == null)
            {
                // With no settings service, or nothing readable saved, the default has a single
                // entry with "Manufacturing" expanded.
                return new Dictionary<string, bool?> { { "Manufacturing", true } };
            }

            var savedStates = TryGetObjectFromSettings<Dictionary<string, bool?>>("UISettings",
                                                                                  ExpandedRuleClassGroupStateKey);
            if (savedStates != null)
            {
                return savedStates;
            }

            return new Dictionary<string, bool?> { { "Manufacturing", true } };
        }

        private T TryGetObjectFromSettings<T>(string sectionName, string parameterName)
        {
            try
            {
                // Empty text or any failure, including a null settingsService, ends with
                // default(T), which is null for the dictionaries read here.
                var savedData = settingsService.ReadSection(sectionName, parameterName);
                if (!string.IsNullOrEmpty(savedData))
                {
                    var deserializer = new DataContractJsonSerializer(typeof(T));
                    using (var memoryStream = new MemoryStream())
                    {
                        var streamWriter = new StreamWriter(memoryStream);
                        streamWriter.Write(savedData);
                        streamWriter.Flush();
                        // The writer left the stream at its end; rewinding is needed or the
                        // serializer would read nothing.
                        memoryStream.Position = 0;
                        return (T)deserializer.ReadObject(memoryStream);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            return default;
        }

        private void SetObjectToSettings<T>(string sectionName, string parameterName, T value)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, value);
                // Rewound so the StreamReader reads back the JSON just written, which is then
                // stored as plain text.
                memoryStream.Position = 0;
                var serializedData = new StreamReader(memoryStream).ReadToEnd();

                settingsService.WriteSection(sectionName, parameterName, serializedData);
            }
        }
    }
}
