/*
 * Checks the data layer's folder search against the StandInServer's search endpoint, filled with
 * documents whose field names VaultServiceRuleDecoder.EncodeVaultParamName builds. The vault
 * object answers GetSearchServiceUrl with the server's search address, so LoadDataAsync sends the
 * request there. The count found is then read back from the manager's state for that same request
 * object. A second test round-trips plain and typed parameter names through the decoder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ComponentSyncServer;
using Melnotro.Tests.GalroZo;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Datalayer.Services.ItemsSearch;
using Xunit;

namespace Melnotro.Tests.VaultExplorerDatalayer
{
    /// <summary>
    /// A folder's items searched in the server stand-in's search service: the request the data
    /// layer builds (the folder, item revisions, no platform content); the parameter names the
    /// search service's fields carry.
    /// </summary>
    public class SearchServiceVaultManagerTests : IDisposable
    {
        /// <summary>
        /// This is passed as a parameter type id, and DecodeUnitByParameterTypeId maps it to
        /// ParameterType.RESISTANCE.
        /// </summary>
        private const string ResistanceType = "935791AE-95D8-4D5E-B810-E9B66A56E5A5";
        /// <summary>
        /// The folder is unique for each test instance and holds the server's data; Dispose deletes
        /// it if it exists.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vxp-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server;

        public SearchServiceVaultManagerTests()
        {
            server = new StandInServer(0, folder);
            server.Start();
            // The client has no prepared answers; it only makes a client object present for the
            // data layer.
            DXP.GlobalVars.Client = HostObject.Of<RT_ClientServerInterface.IClient>(new Dictionary<string, Func<object[], object>>());
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            server.Dispose();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public async Task A_folders_search_finds_its_item_revisions_without_platform_content()
        {
            // r_2 lies in folder F2. Of the F1 documents, r_3 is a DXP Plugin and i_4 has an i_ id
            // instead of r_, so the expected total of 1 leaves only r_1.
            AddDocument("r_1", "F1", "RES-10K", "Component", ("Resistance", ResistanceType, "10000"));
            AddDocument("r_2", "F2", "CAP-1U", "Component");
            AddDocument("r_3", "F1", "VIEWER", "DXP Plugin");
            AddDocument("i_4", "F1", "RES", "Component");
            var manager = new SearchServiceVaultManager(new SearchServiceStateManager());
            // The folder is identified by GUID F1, and the context reads every parameter as its
            // default (see Host).
            var request = new VaultSearchRequest(Vault(), Host<IULB_Folder>(("GetGUID", "F1"), ("GetHRID", "Parts")), Host<IEDM_AsyncContext>())
            {
                ObjectClass = TEDM_ObjectClass.EDM_OC_ITEM_REVISION,
                PageOptions = new FolderItemsShowPageInfo { Size = 20 }
            };

            // The manager's state is looked up by this same request object afterwards, so the
            // assertion must pass the instance that was loaded.
            await manager.LoadDataAsync(request);

            // The items themselves are made with the host's parameter value converter (its EDMS
            // library), which this process lacks; the state keeps what the service found.
            Assert.Equal(1, manager.GetState(request).TotalAmount);
        }

        [Fact]
        public void Parameter_names_decode_to_their_kind_and_unit()
        {
            // A name encoded together with a type id decodes into a form that IsTyped splits back
            // into the original HRID and type.
            var typed = VaultServiceRuleDecoder.DecodeVaultParamName(VaultServiceRuleDecoder.EncodeVaultParamName("Tol %", ResistanceType));
            Assert.True(VaultServiceRuleDecoder.IsTyped(typed, out var hrid, out var type));
            Assert.Equal(("Tol %", ResistanceType), (hrid, type));
            Assert.Equal(Melnotro.Sdk.DxpAppServer.ParameterType.RESISTANCE, VaultServiceRuleDecoder.DecodeUnitByParameterTypeId(type));
            // A name encoded without a type decodes to itself and is not typed.
            Assert.Equal("HRID", VaultServiceRuleDecoder.DecodeVaultParamName(VaultServiceRuleDecoder.EncodeVaultParamName("HRID")));
            Assert.False(VaultServiceRuleDecoder.IsTyped("HRID", out _, out _));
        }

        /// <summary>
        /// Builds one search document from four fixed fields, each stored under its encoded name,
        /// plus one field per typed parameter keyed by its name-and-type encoding.
        /// </summary>
        private void AddDocument(string id, string folderGuid, string hrid, string contentType, params (string Name, string Type, string Value)[] parameters)
        {
            var fields = new Dictionary<string, string>
            {
                [VaultServiceRuleDecoder.EncodeVaultParamName("Id")] = id,
                [VaultServiceRuleDecoder.EncodeVaultParamName("FolderGUID")] = folderGuid,
                [VaultServiceRuleDecoder.EncodeVaultParamName("HRID")] = hrid,
                [VaultServiceRuleDecoder.EncodeVaultParamName("ContentType")] = contentType,
            };
            foreach (var parameter in parameters)
                fields[VaultServiceRuleDecoder.EncodeVaultParamName(parameter.Name, parameter.Type)] = parameter.Value;
            server.AddSearchDocument(fields);
        }

        /// <summary>
        /// Search URL, HRID and session handle are the only vault members the search path reads
        /// here.
        /// </summary>
        private IEDMS_Vault Vault() => Host<IEDMS_Vault>(
            ("GetSearchServiceUrl", server.Address + "/search"), ("GetHRID", "Vault"), ("GetSessionHandle", server.SessionId));

        /// <summary>
        /// Each listed method returns its fixed answer whatever the arguments. For example,
        /// Host&lt;IULB_Folder&gt;(("GetGUID", "F1")) answers GetGUID with F1.
        /// </summary>
        private static T Host<T>(params (string Method, object Answer)[] answers)
        {
            var map = answers.ToDictionary(a => a.Method, a => (Func<object[], object>)(_ => a.Answer));
            // For an async context, GetParameter returns its second argument, the caller's
            // default, so every parameter reads as unset.
            if (typeof(T) == typeof(IEDM_AsyncContext))
                map["GetParameter"] = args => args[1];
            return HostObject.Of<T>(map);
        }
    }
}
