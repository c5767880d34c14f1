/*
 * Runs the CMPTEditor plug-in's server module inside the test process, behind a client built from
 * host answer tables. The constructor wires the client's server modules, workspace and document
 * lookup, replaces the vault manager, and only then asks the plug-in's factory for the module.
 * Open makes and loads a document through that module and records it, so that commands naming its
 * path can find it. Run launches commands and hands back their rewritten parameters. Dispose
 * undoes the static state, so the next test's constructor starts clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CMPTEditor.Entities;
using CMPTEditor.Source_Code;
using CMPTEditor.Source_Code.Entities;
using CMPTEditor.Source_Code.Views;
using DXP.EDMS;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_ClientServerInterface;
using Rt_ComponentLibrary;
using Rt_EDesignData;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.ComponentTemplateEditor
{
    /// <summary>
    /// Part 175, the component template (.CMPT) editor (module CMPTEditor). On the host stand-in it
    /// validates no document when none is open at the path, and its editor on its own stops at the
    /// vault list, which the host reads through WPF (Mono has none). In the process, with the
    /// component library server's templates in memory and no vault installed, a document is opened
    /// as the host opens one of the module's kind (CreateDocumentImpl, then its load).
    /// </summary>
    public class CMPTEditorTests : IDisposable
    {
        /// <summary>
        /// Points at EDP.Utils's private static vaultManager field. Being static, it is shared by
        /// every test in the process, so it is set in the constructor and cleared in Dispose.
        /// </summary>
        private static readonly FieldInfo VaultManagerField = typeof(EDP.Utils).GetField("vaultManager", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// The "N" format gives 32 hex digits and no hyphens. xUnit makes a new instance for each
        /// test, so each test gets its own folder, which Dispose deletes with everything in it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cmpt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each AddMessage call appends its first two arguments joined by one space, in the order
        /// they are reported.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// CreateTemplate hands back this same proxy on every call, so tests read what the editor
        /// saved, and change what it validates, through TemplateBag.Of(template).
        /// </summary>
        private readonly IComponentTemplate template = TemplateBag.Of<IComponentTemplate>();
        private readonly IServerModule module;
        /// <summary>
        /// The last document Open loaded; GetDocumentByPath answers with it only for its exact file
        /// name and with null for any other path.
        /// </summary>
        private IServerDocument open;
        private bool messageViewShown;

        public CMPTEditorTests()
        {
            Directory.CreateDirectory(dir);
            // Each Create call for a parameter, model link or component type makes a new empty
            // TemplateBag object; only CreateTemplate reuses one.
            var libraryManager = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateTemplate"] = a => template,
                ["CreateTemplateParameter"] = a => TemplateBag.Of<IComponentTemplateParameter>(),
                ["CreateTemplateModelLink"] = a => TemplateBag.Of<IComponentTemplateModelLink>(),
                ["CreateTemplateComponentType"] = a => TemplateBag.Of<IComponentTemplateComponentType>(),
            }, typeof(IComponentLibraryManager));
            // A scheme passes only if it contains "{0", so "CMP-{00000}" and "CAP-{0000}" pass; a
            // null scheme gives false through ?. and == true.
            var designData = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["ValidateNamingScheme"] = a => ((string)a[0])?.Contains("{0") == true,
            }, typeof(IEDesignDataInterface));
            var messagesManager = HostObject.Of<IDXPMessagesManager>(new Dictionary<string, Func<object[], object>>
            {
                ["AddMessage"] = a => { messages.Add(a[0] + " " + a[1]); return null; },
            });
            var workspace = HostObject.Of<IDXPWorkSpace>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_MessagesManager"] = a => messagesManager,
                ["DM_ShowMessageView"] = a => { messageViewShown = true; return null; },
            });
            // Only "UnifiedComponent" and "EDesignData" resolve to a module; any other name yields
            // null.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServerModuleByName"] = a => (string)a[0] == "UnifiedComponent" ? libraryManager : (string)a[0] == "EDesignData" ? designData : null,
                ["GetDXPWorkspace"] = a => workspace,
                ["GetDocumentByPath"] = a => open != null && open.GetFileName() == (string)a[0] ? open : null,
                ["GetDocumentPreviewManager"] = a => HostObject.Of<IDocumentPreviewManager>(new Dictionary<string, Func<object[], object>>()),
            });
            VaultManagerField.SetValue(null, HostObject.Of<IEDMS_VaultManager>(new Dictionary<string, Func<object[], object>>()));
            // throwOnError true makes a missing assembly or type fail here rather than return
            // null; dynamic binds InvokePluginFactory at run time.
            dynamic factory = Activator.CreateInstance(Type.GetType("CSharpPlugin.PluginFactory, CMPTEditor", true));
            module = (IServerModule)factory.InvokePluginFactory(DXP.GlobalVars.Client);
        }

        public void Dispose()
        {
            // Both statics are reset before the forms and folder are removed, so nothing left over
            // reaches a later test's setup.
            VaultManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            // ToArray copies OpenForms first, since disposing a form changes that collection while
            // it is walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Makes a new document as the host makes one of the module's kind (saved at once by the
        /// template server, which keeps it in memory), then loads it again. A file on disk would
        /// have its date read from the native host's file system, which Mono lacks.
        /// </summary>
        private CMPTServerDocument Open(string name)
        {
            string file = Path.Combine(dir, name);
            // CreateDocumentImpl is a non-public instance method declared on DXP.ServerModule,
            // hence the reflection; "CMPT" is the document kind.
            var document = (CMPTServerDocument)typeof(DXP.ServerModule).GetMethod("CreateDocumentImpl", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(module, new object[] { "CMPT", file });
            // The template's Load call returns true unless its Values hold "Fails".
            Assert.True(document.DoFileLoad());
            // Recorded only after a successful load, so a failed Open leaves GetDocumentByPath
            // answering for the previous document.
            open = document;
            return document;
        }

        private string Run(string command, string parameters, IServerDocumentView view = null)
        {
            // The command writes its results back into the ref string; for example,
            // ValidateDocument appends "|Result=False" or "|Result=True" to "FileName=…", and that
            // changed string is returned.
            Assert.True(module.GetCommandLauncher().LaunchCommand(command, ref parameters, view));
            return parameters;
        }

        [Fact]
        public void On_the_host_stand_in_nothing_open_validates_false_and_the_editor_stops_at_the_vault_list()
        {
            string plugin = HostRun.CopyPlugin("CMPTEditor.dll", dir);

            // Two commands in one run: the first names a file in the folder that no document
            // holds, the second opens the editor.
            var (code, output) = HostRun.Run(plugin, "CMPTEditor:ValidateDocument=FileName=" + Path.Combine(dir, "None.CMPT"), "CMPTEditor:ShowCMPTEditor");

            Assert.True(code == 3, output);
            Assert.Contains("Host: CMPTEditor:ValidateDocument: done, parameters now FileName=" + Path.Combine(dir, "None.CMPT") + "|Result=False", output);
            Assert.Contains("Host: CMPTEditor:ShowCMPTEditor: failed: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }

        [Fact]
        public void ShowCMPTEditor_shows_the_editor_with_test_rows()
        {
            Run("ShowCMPTEditor", "");

            // Single requires exactly one dialog; Dispose closing every form keeps earlier tests
            // from adding a second.
            var dialog = Application.OpenForms.OfType<MainServerDialog>().Single();
            var rows = dialog.ViewControl.Parameters;
            Assert.Equal(10, rows.Count);
            // Row 1 is read-only, visible and optional; row 2 is the opposite on all three.
            Assert.True(rows[1].IsReadOnly && rows[1].IsVisible && !rows[1].IsRequired);
            Assert.True(!rows[2].IsReadOnly && !rows[2].IsVisible && rows[2].IsRequired);
        }

        [Fact]
        public void A_loaded_template_shows_the_system_rows_and_saves_them_with_the_grid_rows_types()
        {
            var document = Open("Resistor.CMPT");
            var view = ((MainServerEditFormcs)document.ServerEditorForm).ViewControl;

            // A fresh template yields these five system rows in this order and the default naming
            // "CMP-{00000}".
            Assert.Equal(new[] { "PCBLIB", "SCHLIB", "ComponentType", "Comment", "Description" }, view.Parameters.Select(p => p.Name));
            Assert.Equal("CMP-{00000}", view.SelectedComponentNaming);

            view.Parameters.Add(new ParameterWrapper { Name = "Pins", DefaultValue = "2", Type = new ParamTypeWrapper(ParamType.eParamTypeInteger), IsVisible = true });
            Assert.True(document.DoFileSave("CMPT"));

            // Keys follow TemplateBag's rules: a Save call keeps its argument under its full
            // method name, a Set call under the name without "Set", so SetVersion fills "Version".
            var bag = TemplateBag.Of(template);
            Assert.Equal(document.GetFileName(), bag.Values["SaveComponentTemplateToFile"]);
            Assert.Equal("2.0.2", bag.Values["Version"]);
            var links = TemplateBag.Of(template.GetModelLinks()).Items.Select(l => TemplateBag.Of(l).Values);
            // PCBLIB and SCHLIB are saved as model links and ComponentType as the single component
            // type, which is why only three rows reach the parameter list.
            Assert.Equal(new[] { "PCBLIB CB09A478-E317-11DF-B822-12313F0024A2", "SCHLIB CB22DA24-E317-11DF-B822-12313F0024A2" }, links.Select(v => v["Name"] + " " + v["DataType"]));
            Assert.Single(TemplateBag.Of(template.GetComponentTypes()).Items);
            var parameters = TemplateBag.Of(template.GetParameters()).Items.Select(p => TemplateBag.Of(p).Values).ToList();
            Assert.Equal(new[] { "Comment", "Description", "Pins" }, parameters.Select(v => v["Name"]));
            // Every parameter, the integer Pins included, is saved with the text type;
            // parameters[2] carries the integer kind in its definition fields instead.
            Assert.All(parameters, v => Assert.Equal(EDMSUtils.TextTypeGuid, v["ParamType"]));
            Assert.Equal("ExtendedSimpleType 6F39635D-A8CC-4EC1-8A99-FE0D04D36509", parameters[2]["DefinitionType"] + " " + parameters[2]["DefinitionGUID"]);
            // DefaultValue is itself a value object, made on first read, whose AsString holds "2".
            Assert.Equal("2", TemplateBag.Of(parameters[2]["DefaultValue"]).Values["AsString"]);
        }

        [Fact]
        public void A_save_the_template_server_fails_leaves_the_document_modified()
        {
            var document = Open("Fuse.CMPT");
            document.SetModified(true);
            // With "Fails" set, every Load or Save on the template returns false.
            TemplateBag.Of(template).Values["Fails"] = true;

            Assert.False(document.DoFileSave("CMPT"));
            // The failed save must not clear the modified flag set above.
            Assert.True(document.GetModified());
        }

        [Fact]
        public void ValidateDocument_reports_each_fault_of_the_open_template()
        {
            var document = Open("Cap.CMPT");
            string validate = "FileName=" + document.GetFileName();

            Assert.EndsWith("|Result=False", Run("ValidateDocument", validate));
            Assert.True(messageViewShown);
            // A fresh template fails three checks, reported in this order.
            Assert.Equal(new[]
            {
                "[Fatal Error] Component naming scheme should contain enumerated token (like CMP-{00000})",
                "[Fatal Error] Field \"Component Naming\" cannot be empty if it is blocked for editing",
                "[Fatal Error] Field \"Default Folder\" cannot be empty if it is blocked for editing",
            }, messages);

            // GetItemNamingTemplate makes the naming object on first read; the two changes
            // together clear all three faults.
            template.GetItemNamingTemplate().SetItemNamingTemplate("CAP-{0000}");
            template.GetDefaultFolder().SetAllowOverride(true);
            Assert.EndsWith("|Result=True", Run("ValidateDocument", validate));
        }

        [Fact]
        public void LinkDocumentToReleaseVault_links_the_template_to_the_vault_item_revision()
        {
            var document = Open("Diode.CMPT");
            var view = HostObject.Of<IServerDocumentView>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = a => document });

            // Parameters are name=value pairs joined by |; the view's owner document is the one
            // linked.
            Run("LinkDocumentToReleaseVault", "VaultGUID=V1|ItemGUID=I2|RevisionGUID=R3", view);

            Assert.Equal("V1 I2 R3", document.GetVaultGUID() + " " + document.GetItemGUID() + " " + document.GetRevisionGUID());
        }

        [Fact]
        public void Import_and_Export_ask_for_a_template_file_and_change_nothing_when_cancelled()
        {
            var document = Open("Led.CMPT");
            var view = HostObject.Of<IServerDocumentView>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = a => document });
            var dialogs = new List<string>();
            // No user: each modal dialog is noted and cancelled once it waits for input.
            EventHandler cancel = (sender, e) =>
            {
                // ToArray copies the forms first, because Close removes them from OpenForms.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    dialogs.Add(form.Text);
                    form.Close();
                }
            };
            Application.Idle += cancel;
            try
            {
                // An Import with Ext=txt opens no dialog, checked before the two calls that each
                // open one, giving the count of 2 below.
                Run("Import", "Ext=txt", view);
                Assert.Empty(dialogs);
                Run("Import", "Ext=CmpLib", view);
                Run("Export", "", view);
            }
            finally
            {
                // Application.Idle is a static event, so the handler is removed even when an
                // assertion throws, or it would keep closing later tests' dialogs.
                Application.Idle -= cancel;
            }

            Assert.Equal(2, dialogs.Count);
            Assert.False(document.GetModified());
            // TemplateBag's Load branch would have stored this key had the cancelled CmpLib import
            // loaded a file.
            Assert.False(TemplateBag.Of(template).Values.ContainsKey("LoadComponentTemplateFromCmpLibFile"));
        }

        [Fact]
        public void Undo_Redo_Cut_Copy_and_Paste_stay_disabled()
        {
            var launcher = module.GetCommandLauncher();
            foreach (var command in new[] { "Undo", "Redo", "Cut", "Copy", "Paste", "ShowCMPTEditor" })
            {
                // Starting with enabled true means a command passes only if GetCommandState
                // actively reports it disabled; ShowCMPTEditor is the one that must stay enabled.
                bool enabled = true, isChecked = false, visible = true;
                launcher.GetCommandState(new StringBuilder(command), new StringBuilder(), null, ref enabled, ref isChecked, ref visible, new StringBuilder(), new StringBuilder());
                Assert.Equal(command == "ShowCMPTEditor", enabled);
            }
        }
    }
}
