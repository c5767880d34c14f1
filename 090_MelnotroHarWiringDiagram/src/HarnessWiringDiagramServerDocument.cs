/*
 * Serves a harness wiring diagram document to the host. The constructor sets up the highlighter
 * and the mini-viewer manager, defers creation of the ECO handler, starts the client-side server
 * if a client is registered, announces the new document and prepares it for drawing. The place
 * commands only act on graphical views: they hand an object type and the command parameters to the
 * view's object editor. The GetState handlers fill in enabled and visible flags. Most of them
 * report an unconditional true. Wire placement is the exception: from a context menu it depends on
 * what sits under the cursor. Signal-to-wire conversion is run as an interactive command built
 * from the cursor position.
 */
using Melnotro.Har.Base;
using Melnotro.Har.Base.ECO;
using Melnotro.Har.Base.Utils;
using Melnotro.Har.WiringDiagram.CrossProbe;
using Melnotro.Har.WiringDiagram.ECO;
using Melnotro.Sch.Base.Interactive;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.ServerDocument;
using RT_ClientServerInterface;
using System;
using System.Text;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using RT_SchInteractive;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram
{
    public class HarnessWiringDiagramServerDocument : HarnessServerDocumentBase
    {
        /// <summary>
        /// Built on the first read of Value, which happens in GetECO; the factory uses SchDocument
        /// as it is at that moment, together with the messages manager captured from the
        /// constructor.
        /// </summary>
        private readonly Lazy<HarnessWiringDiagramECO> _eco;
        private Lazy<HarnessWiringDiagramECO> ECO
        {
            get { return _eco; }
        }

        public HarnessWiringDiagramServerDocument(IServerModule serverModule,
            IHarnessChangesWatcher harnessChangesWatcher,
            IHarnessCoreHelper harnessHelper,
            TemplatesHolder templatesHolder, 
            string kind,
            string fileName,
            ECOMessagesManager ecoMessagesManager) 
            : base(serverModule, harnessChangesWatcher, harnessHelper, templatesHolder, kind, fileName, TObjectId.eHarnessWiringDiagram)
        {
            // The watcher is cast with as, so the highlighter receives null for the extended data
            // provider when the watcher does not implement that interface.
            Highlighter = new HarnessWiringHighlighter(this, harnessHelper, harnessChangesWatcher as IHarnessExtendedDataProvider);
            // The helper creates the mini-viewer manager for this document, and the result is
            // wrapped in a ComWrapper.
            MiniViewerManager = new ComWrapper<IMiniViewerManager>(harnessHelper.CreateMiniViewerManager(SchDocument as ISch_Document) as IMiniViewerManager);
            _eco = new Lazy<HarnessWiringDiagramECO>(() =>
            {
                return new HarnessWiringDiagramECO(SchDocument, ecoMessagesManager);
            });

            // The client is optional; when none is registered the server start is skipped, but the
            // notification and drawing preparation still run.
            var client = IoCProvider.ResolveOptional<IClient>();
            client?.StartServer("HarnessWiringDiagram");
            SendDocumentCreatedNotification();
            PrepareForDrawing();
        }
        /// <summary>
        /// Only a load format exactly equal to the binary .sch description gives the binary label;
        /// any other value, including an empty one, gives the ASCII label.
        /// </summary>
        protected override string LoadFormatDescription 
            => !SchDocument.GetState_LoadFormat().Equals("Advanced Schematic binary v5.0 (*.sch)") 
            ? "Harness Wiring ASCII Version 5.0" : "Harness Wiring Binary Version 5.0";
        public override int GetLocalWindowKind()
        {
            return 3;
        }
        /// <summary>
        /// Views that are not graphical views are ignored without error. The ref argument is a
        /// local whose value is not read afterwards.
        /// </summary>
        public override void PlaceHarnessSplice(IServerDocumentView view, StringBuilder parameters)
        {
            var rtView = view as ISCH_GraphicalViewInterface;
            if (rtView != null)
            {
                IGraphicalObject dummy0 = null;
                rtView.ObjectEditor().PlaceObject(TObjectId.eHarnessSplice, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, rtView, ref dummy0, null, 0.0);
            }
        }

        #region Place Harness 
        public override void GetState_PlaceHarnessSplice(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }

        /// <summary>
        /// In context-sensitive mode, wire placement is enabled only when the context menu holds at
        /// least one connector, pin, splice, no-connect or arc. For example, a right-click on empty
        /// space gives all counts 0, so the item is both disabled and hidden.
        /// </summary>
        public override void GetState_PlaceHarnessWire(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            var isContextSensitive = SchServerDocumentBase.IsContextSensitive(parameters.ToString());
            // For a view that is not graphical, enabled keeps the value the caller passed in, and
            // visibility below then depends on that value.
            if (view is ISCH_GraphicalViewInterface graphicalView)
            {
                enabled = true;
                if (enabled && isContextSensitive)
                {
                    enabled = graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eHarnessConnector, false) > 0 ||
                        graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eHarnessPin, false) > 0 ||
                        graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eHarnessSplice, false) > 0 ||
                        graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eHarnessSplice, false) > 0 ||
                        graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eHarnessNoConnect, false) > 0 ||
                        graphicalView.GetState_ContextMenuObjectsCount(TObjectId.eArc, false) > 0;
                }
            }
            // Outside a context menu the item is always visible; inside one it is visible only
            // when enabled.
            visible = !isContextSensitive || enabled;
        }
        /// <summary>
        /// Shield, twist, no-connect and cable placement report a fixed enabled and visible state;
        /// isChecked, caption and image are left as the caller passed them.
        /// </summary>
        public override void GetState_PlaceHarnessShield(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }
        public override void GetState_PlaceHarnessTwist(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }
        /// <summary>
        /// Places a no-connect object in the same way as a splice, using normal placement mode and
        /// this document.
        /// </summary>
        public override void Command_PlaceHarnessNoConnect(IServerDocumentView view, StringBuilder parameters)
        {
            var rtView = view as ISCH_GraphicalViewInterface;
            if (rtView != null)
            {
                IGraphicalObject dummy0 = null;
                rtView.ObjectEditor().PlaceObject(TObjectId.eHarnessNoConnect, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, rtView, ref dummy0, null, 0.0);
            }
        }
        public override void GetState_PlaceHarnessNoConnect(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }
        public override void GetState_PlaceHarnessCable(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }

        public override void Command_ConvertSignals2Wires(IServerDocumentView view, StringBuilder argParameters)
        {
            var graphicalView = view as ISCH_GraphicalViewInterface;
            // Conversion needs a graphical view for the cursor position and the command runner.
            if (graphicalView == null) return;

            TLocation cursor = graphicalView.GetState_Cursor();
            // The doubled braces are literal braces in the interpolated string; a cursor at (100,
            // 200) gives { Class: 'ConvertSignals2WiresCmd', X: 100, Y: 200}.
            string parameters = $"{{ Class: 'ConvertSignals2WiresCmd', X: {cursor.X}, Y: {cursor.Y}}}";
            // The factory creates the command from that text; if the factory or the command is
            // null, nothing runs.
            ICmd cmd = IoCProvider.Resolve<IInteractiveProcessFactory>()?.CreateFromData(graphicalView, parameters);
            if (cmd != null)
            {
                graphicalView.CmdRunner().RunCommand(cmd);
            }
        }

        public override void GetState_ConvertSignals2Wires(IServerDocumentView argView, StringBuilder argParameters, ref bool enabled, ref bool argChecked, ref bool visible, StringBuilder argCaption, StringBuilder argImage)
        {
            enabled = true;
            visible = true;
        }

        /// <summary>
        /// Places a wire break with the same object-editor call as the other placements.
        /// </summary>
        public override void Command_PlaceHarnessWireBreak(IServerDocumentView view, StringBuilder parameters)
        {
            var rtView = view as ISCH_GraphicalViewInterface;
            if (rtView != null)
            {
                IGraphicalObject dummy0 = null;
                rtView.ObjectEditor().PlaceObject(TObjectId.eHarnessWireBreak, parameters, true, TPlacementMode.TPlacementMode_Normal, SchDocument, rtView, ref dummy0, null, 0.0);
            }
        }
        public override void GetState_PlaceHarnessWireBreak(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible, StringBuilder caption, StringBuilder image)
        {
            enabled = true;
            visible = true;
        }
        #endregion

        /// <summary>
        /// The first call creates the ECO handler; later calls return the same instance.
        /// </summary>
        protected override IECO GetECO() => ECO.Value;
    }
}
