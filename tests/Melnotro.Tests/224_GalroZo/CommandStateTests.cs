/*
 * Checks the enabled flag that each add-in command's GetState handler leaves. Each test builds a
 * workspace whose focused document has the given kind, or no focused document at all, and installs
 * it through the process-wide host client. The flag starts as true, so a handler that leaves it
 * alone reports the command as enabled. The shared collection keeps these tests from running
 * beside others that set the client, and Dispose clears the client after each test.
 */
extern alias galrozo;
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using Xunit;
using GalroZoCommands = galrozo::Commands;

namespace Melnotro.Tests.GalroZo
{
    /// <summary>
    /// Which add-in commands the host offers for the focused document: BOMs from anything but
    /// schematic and database libraries, catalogs only from those libraries, part numbers only
    /// from schematics. A command the rule does not disable keeps the host's enabled flag.
    /// </summary>
    [Collection("GalroZo host client")]
    public class CommandStateTests : IDisposable
    {
        /// <summary>
        /// Matches the signature of the handlers on the galrozo Commands class, so a method group
        /// such as c.GetState_CreateBOM converts to this delegate.
        /// </summary>
        private delegate void GetState(IServerDocumentView context, ref string parameters, ref bool enabled, ref bool isChecked, ref bool visible, ref string caption, ref string imageFile);

        private static bool EnabledFor(string focusedKind, Func<GalroZoCommands, GetState> command)
        {
            // A null kind leaves no focused document. Otherwise RT_Workspace.IDocument is passed
            // as a further type alongside IDXPDocument.
            var document = focusedKind == null ? null : HostObject.Of<IDXPDocument>(
                new Dictionary<string, Func<object[], object>> { ["DM_DocumentKind"] = a => focusedKind },
                typeof(RT_Workspace.IDocument));
            var workspace = HostObject.Of<IDXPWorkSpace>(new Dictionary<string, Func<object[], object>> { ["DM_FocusedDocument"] = a => document });
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetDXPWorkspace"] = a => workspace });

            string parameters = "", caption = "", imageFile = "";
            bool enabled = true, isChecked = false, visible = true;
            // The view passed is null, so the focused document reaches the handler only through
            // the client's workspace set above.
            command(new GalroZoCommands())(null, ref parameters, ref enabled, ref isChecked, ref visible, ref caption, ref imageFile);
            return enabled;
        }

        [Theory]
        [InlineData("SCH", true)]
        [InlineData(null, true)]
        [InlineData("SCHLIB", false)]
        [InlineData("DATABASELIB", false)]
        public void CreateBomIsOffForLibraries(string kind, bool enabled)
        {
            // With no focused document the BOM command stays enabled; only the two library kinds
            // turn it off.
            Assert.Equal(enabled, EnabledFor(kind, c => c.GetState_CreateBOM));
        }

        [Theory]
        [InlineData("SCHLIB", true)]
        [InlineData("DATABASELIB", true)]
        [InlineData("SCH", false)]
        [InlineData(null, false)]
        public void CreateCatalogIsOnlyForLibraries(string kind, bool enabled)
        {
            // The catalog command is off for a schematic and also when no document has focus.
            Assert.Equal(enabled, EnabledFor(kind, c => c.GetState_CreateCatalog));
        }

        [Theory]
        [InlineData("SCH", true)]
        [InlineData("PCB", false)]
        [InlineData(null, false)]
        public void GeneratePartNumberIsOnlyForSchematics(string kind, bool enabled)
        {
            // A PCB, or no focused document, disables part number generation.
            Assert.Equal(enabled, EnabledFor(kind, c => c.GetState_GeneratePartNumber));
        }

        public void Dispose() => DXP.GlobalVars.Client = null;
    }
}
