/*
 * Keeps an enabled flag for each health check id, keyed by the id cast to byte, and converts the
 * flags to and from JSON. The flags are written as a JSON string nested under one key of an outer
 * JSON object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RT_PCB;

namespace Melnotro.HealthChecker
{
    public class HealthCheckStorage : IPCB_HealthChecksStorage
    {
        private static bool defaultCheckState = true;

        private Dictionary<byte, bool> healthCheckRuleEnabled = new Dictionary<byte, bool>();

        private static string healthCheckRuleEnabledStr = "healthCheckRuleEnabledDict";

        public HealthCheckStorage()
        {
            // Seeds every enum value with its default, so IsDefault and Serialize cover all ids
            // before anything is changed.
            foreach (THealthCheckId healthCheckEnumItem in Enum.GetValues(typeof(THealthCheckId)))
                SetHealthCheckEnabled(healthCheckEnumItem, GetDefaultHealthCheckState(healthCheckEnumItem));
        }

        public void SetHealthCheckEnabled(THealthCheckId id, bool enabled)
        {
            healthCheckRuleEnabled[(byte)id] = enabled;
        }

        public bool GetHealthCheckEnabled(THealthCheckId id)
        {
            bool state;
            // An id is missing here after Deserialize loads a dictionary without it. Its default
            // is then stored, so later reads return the same value.
            if (!healthCheckRuleEnabled.TryGetValue((byte)id, out state))
            {
                state = GetDefaultHealthCheckState(id);
                healthCheckRuleEnabled.Add((byte)id, state);
            }

            return state;
        }

        public string Serialize()
        {
            var dict = new Dictionary<string, string>()
            {
                {healthCheckRuleEnabledStr, JsonConvert.SerializeObject(healthCheckRuleEnabled) }
            };

            return JsonConvert.SerializeObject(dict);
        }

        public void Deserialize(string serializedStr)
        {
            if (string.IsNullOrEmpty(serializedStr))
                return;

            var dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(serializedStr);

            // A saved dictionary replaces the current one as a whole, so any id missing from it
            // falls back to its default on the next read. A missing key leaves the current state
            // as it is.
            if (dict.ContainsKey(healthCheckRuleEnabledStr))
                healthCheckRuleEnabled = JsonConvert.DeserializeObject<Dictionary<byte, bool>>(dict[healthCheckRuleEnabledStr]);
        }

        /// <summary>
        /// Check that health check state is default
        /// </summary>    
        public bool IsDefault()
        {
            // Only stored keys are compared, and reading an existing key never adds one, so the
            // loop does not change the dictionary it walks.
            foreach (byte healthCheckId in healthCheckRuleEnabled.Keys)
            {
                THealthCheckId id = (THealthCheckId)healthCheckId;

                if (GetHealthCheckEnabled(id) != GetDefaultHealthCheckState(id))
                    return false;
            }

            return true;
        }

        private bool GetDefaultHealthCheckState(THealthCheckId id)
        {
            // The mirrored footprints check starts disabled, and every other check starts enabled.
            bool excludeFromDefault = id == THealthCheckId.eHealthCheckCompMirroredFootprints;

            return excludeFromDefault ? false : defaultCheckState;
        }
    }
}
