/*
 * Drives PadViaLibraryPanelViewModel through proxies made by HostObject.Of, where each dictionary
 * key names the method that its lambda answers. The library proxy reads a live list of Native
 * records. The document proxy records the current template, the modified flag and the codes of
 * notifications sent to views. This lets the test change the fake library and then check what the
 * view model did with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Melnotro.PVLIB.DocumentViews.ViewModels;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using Xunit;

namespace Melnotro.Tests.PVLIBDocumentViews
{
    /// <summary>
    /// The pad and via library's navigator panel (WPF, not run under Mono) through its view model:
    /// the library's templates listed, refreshed from the document and deleted.
    /// </summary>
    public class PadViaLibraryPanelTests : IDisposable
    {
        /// <summary>
        /// xUnit calls Dispose after each test, clearing the GlobalVars.Client that both tests set.
        /// </summary>
        public void Dispose() => GlobalVars.Client = null;

        /// <summary>
        /// A fake native template. The proxy's lambdas read Name and Kind when called, so changing
        /// a field changes what the library reports, while the address given here stays fixed as
        /// the template's identity.
        /// </summary>
        private sealed class Native
        {
            public string Name;
            public TObjectId Kind;
            public IPCB_PadViaTemplate Proxy;

            public Native(string name, TObjectId kind, int address)
            {
                Name = name;
                Kind = kind;
                Proxy = HostObject.Of<IPCB_PadViaTemplate>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetState_TemplateName"] = _ => Name,
                    ["GetState_ObjectID"] = _ => Kind,
                    ["I_ObjectAddress"] = _ => (IntPtr)address,
                });
            }
        }

        [Fact]
        public void Templates_are_listed_merged_on_a_document_update_and_deleted_from_the_library()
        {
            var natives = new List<Native> { new Native("P1", TObjectId.ePadObject, 1), new Native("V1", TObjectId.eViaObject, 2) };
            // Count and Template read the natives list at call time, and RemoveTemplate compares
            // proxies by reference, so only the exact object handed out by GetState_Template is
            // removed.
            var library = HostObject.Of<IPCB_PadViaLibrary>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_Count"] = _ => natives.Count,
                ["GetState_Template"] = a => natives[(int)a[0]].Proxy,
                ["RemoveTemplate"] = a => { natives.RemoveAll(n => n.Proxy == a[0]); return null; },
            });
            IPCB_PadViaTemplate current = null;
            bool modified = false;
            var viewCodes = new List<int>();
            var document = HostObject.Of<IPadViaLibraryDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_PadViaLibrary"] = _ => library,
                ["GetState_DisplayUnits"] = _ => TUnit.eMetric,
                ["GetFileName"] = _ => "Vias.PvLib",
                ["SetState_CurrentTemplate"] = a => { current = (IPCB_PadViaTemplate)a[0]; return null; },
                ["GetModified"] = _ => modified,
                ["SetModified"] = a => { modified = (bool)a[0]; return null; },
                ["NotifyViews"] = a => { viewCodes.Add(((INotification)a[0]).GetCode()); return null; },
            });
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>());
            var viewModel = new PadViaLibraryPanelViewModel(new ServerDocumentReference(document), null);
            Assert.Equal(TUnit.eMetric, viewModel.SelectedMeasureUnit.UnitType);

            viewModel.FillTemplateListCommand.Execute(null);
            Assert.Equal(new[] { "P1", "V1" }, viewModel.Templates.Select(t => t.Name));
            // Filling the list also makes the first template current in the document.
            Assert.Same(natives[0].Proxy, current);

            // The document changed: a template renamed, one added; they are merged by native address.
            natives[0].Name = "P2";
            natives.Add(new Native("V2", TObjectId.eViaObject, 3));
            // A code 11 notification for this document makes the view model reread the library. P1
            // at address 1 keeps its place and is shown as P2, and V2 at address 3 is appended.
            viewModel.ReceiveNotification(HostObject.Of<IDocumentNotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCode"] = _ => 11,
                ["GetServerDocument"] = _ => document,
            }));
            Assert.Equal(new[] { "P2", "V1", "V2" }, viewModel.Templates.Select(t => t.Name));

            // The command takes a list of selected items; deleting V1 removes it from the library,
            // after which natives[1] is V2.
            viewModel.DeleteTemplateCommand.Execute(new List<object> { viewModel.Templates[1] });
            Assert.Equal(new[] { "P2", "V2" }, natives.Select(n => n.Name));
            Assert.Equal(new[] { "P2", "V2" }, viewModel.Templates.Select(t => t.Name));
            // The focus goes to the last template; the document is marked modified once.
            Assert.Equal("V2", viewModel.FocusedTemplate.Name);
            Assert.Same(natives[1].Proxy, current);
            Assert.True(modified);
            // Exactly one notification, with code 42, reaches the views.
            Assert.Equal(new[] { 42 }, viewCodes);
        }

        [Fact]
        public void The_view_model_is_made_while_the_reference_has_no_document()
        {
            GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>());
            // A reference with no document does not stop construction; the unit is left null.
            var viewModel = new PadViaLibraryPanelViewModel(new ServerDocumentReference(null), null);
            Assert.Null(viewModel.SelectedMeasureUnit);
        }
    }
}
