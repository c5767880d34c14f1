using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CSharpPlugin.Utils;
using DXP;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.MultiBoardAssembly.Server;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Services;
using RT_ClientServerInterface;
using RT_MBA;
using RT_MBA.GeneralConfiguration;
using RT_ProductFeatureInterfaces;

namespace CSharpPlugin
{
    /// <summary>
    /// The multi-board assembly server: it makes the assembly documents (each with its 3D view
    /// instance), holds the global view and general configurations, the mouse preferences, the
    /// composition service its panels are composed by, and the compiler that has the workspace
    /// compile a changed document; and runs the commands the tree sends it: ImportPart (a board,
    /// a STEP model or another assembly added to the assembly of the view), Zoom (to a measured
    /// distance a message names) and ZoomToFit. Written from its callers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule, IMBA_ServerModule
    {
        private readonly GeneralConfiguration globalGeneralConfiguration = new GeneralConfiguration(null);

        public PluginServerModule(IClient client, string moduleName)
            : base(client, moduleName)
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(ComponentCompositionService), typeof(MBAPromotionService), typeof(PropertyAccessorService)));
            container.ComposeExportedValue(container);
            ComponentCompositionService = (ComponentCompositionService)container.GetExportedValue<Melnotro.Designer.Mechatronic.Contracts.Composition.IComponentCompositionService>();
        }

        public ComponentCompositionService ComponentCompositionService { get; }

        public ViewConfiguration GlobalViewConfig { get; } = new ViewConfiguration(null);

        public PreferencesService PreferencesService { get; } = new PreferencesService();

        /// <summary>
        /// Compiles the changed documents in the workspace, one at a time, half a second apart.
        /// </summary>
        public QueuedDocumentCompiler DocumentCompiler { get; } = new QueuedDocumentCompiler(500);

        public IMBA_GeneralConfiguration GetState_GlobalGeneralConfiguration() => globalGeneralConfiguration;

        /// <summary>
        /// A document of the assembly kind with its view. The product's system features, which
        /// the view and the promotion service ask for, are composed in at the first one.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            if (ComponentCompositionService.TryResolve<ISystemFeatures>() == null)
            {
                ComponentCompositionService.RegisterComponent(EDP.GlobalVars.ProductFeatures.GetSystemFeatures());
            }
            var viewInstance = new DocumentViewInstance(this, kind, fileName, ComponentCompositionService.Resolve<IMBAPromotionService>());
            return viewInstance.Document;
        }

        protected override IServerDocumentView CreateServerDocViewImpl(string argName, IServerDocument argDocument) =>
            argDocument.GetViewByName(argName);

        protected override void InitializeCommands()
        {
            var launcher = CommandLauncher;
            launcher.RegisterCommand("ImportPart", Command_ImportPart);
            launcher.RegisterCommand("Zoom", Command_Zoom);
            launcher.RegisterCommand("ZoomToFit", Command_ZoomToFit);
        }

        public IMBA_ServerDocument GetAssemblyByPath(string argPath) =>
            Documents().FirstOrDefault(d => string.Equals(Path.GetFullPath(d.GetFileName()), Path.GetFullPath(argPath), StringComparison.OrdinalIgnoreCase));

        public IMBA_ServerDocument LoadAssemblyByPath(string argPath) =>
            GetAssemblyByPath(argPath) ?? Client.OpenDocument(EDP_Constants.Consts.cDocKind_Multiboard_AssemblyDoc, argPath) as IMBA_ServerDocument;

        public IMBA_ServerDocument GetAssemblyByDocumentId(int argDocumentId) =>
            Documents().FirstOrDefault(d => d.GetOpenDocumentId() == argDocumentId.ToString());

        /// <summary>
        /// Part=PCB|STEP|MBA, FileName=the file (asked for in an open-file dialog when missing):
        /// adds the board, the STEP model or the assembly to the assembly of the view.
        /// </summary>
        private void Command_ImportPart(IServerDocumentView argView, StringBuilder argParameters)
        {
            var viewInstance = ViewInstanceOf(argView);
            if (viewInstance == null)
            {
                return;
            }
            var parameters = new ParameterList(argParameters.ToString());
            var part = parameters.GetParameterValue("Part");
            var fileName = parameters.GetParameterValue("FileName");
            if (string.IsNullOrEmpty(fileName))
            {
                using (var dialog = new OpenFileDialog { Filter = ImportFilter(part) })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    fileName = dialog.FileName;
                }
            }

            var name = Path.GetFileNameWithoutExtension(fileName);
            switch (part.ToUpperInvariant())
            {
                case "PCB":
                    viewInstance.AddPartDesignDataFromPCB(Guid.NewGuid().ToString(), "", name, fileName,
                        SDK.SdkHelper.GetProjectFileNameFromDocumentPath(fileName), true, false, out _);
                    break;
                case "STEP":
                    viewInstance.AddPartDesignDataFromSTEP(fileName, true, out _);
                    break;
                case "MBA":
                    viewInstance.LoadDocumentFromFile(fileName, out _, out _, true, true, Guid.NewGuid().ToString(), "", name);
                    break;
            }
        }

        /// <summary>
        /// "x,y,z,length,file" (a measured distance's message): zooms the view of that assembly
        /// to the distance's middle.
        /// </summary>
        private void Command_Zoom(IServerDocumentView argView, StringBuilder argParameters)
        {
            var values = argParameters.ToString().Split(new[] { ',' }, 5);
            if (values.Length < 5)
            {
                return;
            }
            var viewInstance = (GetAssemblyByPath(values[4]) as Document)?.DocumentViewInstance;
            viewInstance?.ProcessCommand(new Command(Command.CommandType.Command_ZoomToPoint, 0, 0, string.Join(",", values, 0, 4)));
        }

        /// <summary>
        /// Scope=Scene: the whole assembly of the view; Scope=MessagesManager|a,b|c,d|file (a
        /// collision's message): the two items of the assembly of that file.
        /// </summary>
        private void Command_ZoomToFit(IServerDocumentView argView, StringBuilder argParameters)
        {
            var fields = argParameters.ToString().Split('|');
            if (fields.Length >= 4 && fields[0] == "Scope=MessagesManager")
            {
                var viewInstance = (GetAssemblyByPath(fields[3]) as Document)?.DocumentViewInstance;
                viewInstance?.ProcessCommand(new Command(Command.CommandType.Command_ZoomToFit, 0, 0, fields[1] + "|" + fields[2]));
                return;
            }
            ViewInstanceOf(argView)?.ProcessCommand(Command.CommandType.Command_ZoomToFit);
        }

        private static string ImportFilter(string part)
        {
            switch (part.ToUpperInvariant())
            {
                case "PCB": return "PCB documents (*.PcbDoc)|*.PcbDoc";
                case "STEP": return "STEP models (*.step;*.stp)|*.step;*.stp";
                default: return "Multi-board assemblies (*.MbaDoc)|*.MbaDoc";
            }
        }

        private DocumentViewInstance ViewInstanceOf(IServerDocumentView view) =>
            ((view?.GetOwnerDocument() ?? Client?.GetCurrentView()?.GetOwnerDocument()) as Document)?.DocumentViewInstance;

        private System.Collections.Generic.IEnumerable<Document> Documents() =>
            Enumerable.Range(0, GetDocumentCount()).Select(GetDocuments).OfType<Document>();
    }
}
