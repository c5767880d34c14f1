using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rt_EDMS;

namespace LibraryMigrator.Engine.Helpers
{
    /// <summary>
    /// Release scripts of one batch: each is named, so its result can be matched to the report
    /// entries of what it releases; the scripts run one after another, each in one vault call.
    /// </summary>
    public class ServerBatchScripter
    {
        private readonly IEDMS_Vault vault;
        private readonly List<Tuple<string, IEDM_Script>> scripts = new List<Tuple<string, IEDM_Script>>();
        private int scriptNumber;

        public ServerBatchScripter(IEDMS_Vault vault)
        {
            this.vault = vault;
        }

        public void Clear()
        {
            scripts.Clear();
        }

        public IEDM_Script AddScript(out string scriptName)
        {
            scriptName = "Script" + (++scriptNumber);
            var script = vault.CreateScript();
            scripts.Add(Tuple.Create(scriptName, script));
            return script;
        }

        /// <summary>
        /// Runs the scripts in the order they were added; each result is paired with its script's name.
        /// </summary>
        public async Task<List<Tuple<string, IEDM_AsyncScriptResult>>> ExecuteAsync()
        {
            var results = new List<Tuple<string, IEDM_AsyncScriptResult>>();
            foreach (var script in scripts)
            {
                var tcs = new TaskCompletionSource<IEDM_AsyncScriptResult>();
                vault.ExecuteScript(script.Item2, new TEDMS_VaultFlags(), ServerCallback.ForCompletion(tcs), null);
                results.Add(Tuple.Create(script.Item1, await tcs.Task));
            }
            return results;
        }
    }
}
