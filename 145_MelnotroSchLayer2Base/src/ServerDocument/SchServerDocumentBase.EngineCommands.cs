/*
 * Handles the schematic document's engine commands: each receives the invoking view and a
 * parameter string, which is parsed into key/value pairs where a command needs named options. The
 * commands that call PlaceObject pass a fixed object kind to the graphical view's object editor in
 * normal placement mode, and return without effect when the view is not graphical. Reordering and
 * location-mark commands wait on ChooseLocation for user picks, and each reorder is bracketed by
 * BEGINMODIFY/ENDMODIFY broadcasts through RobotManager before invalidation and an undo flush.
 * Grid commands change SchDocument state and then notify its views. Selection and selection-memory
 * commands dispatch on a case-insensitive Action value, and Undo and Redo share one guarded
 * init/notify/reset sequence.
 */
using DXP;
using RT_LogicalDocument;
using RT_ClientServerInterface;
using RT_GeometryMaker;
using rt_basic;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;
using System;
using Newtonsoft.Json;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Edp.Interfaces;
using System.Drawing.Imaging;
using Melnotro.Sch.DataModel.Preferences;
using Rt_Comments;
using Rt_Comments.Interfaces;
using System.Windows.Forms;
using JetBrains.Annotations;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    public abstract partial class SchServerDocumentBase : HighlightedDocument,
        ISCHDocumentCommands, ISCH_DocumentInterface, ICommentedDocument2,
        IReleaseResources, IGeometryExporter, IUndoRedoSupport,
        IPreviewableDocument, IECO, ISchObjectHighlighter, ILogicalDocument,
        IServerDocumentSaveStatusSupport
    {
        public void PlaceCrossSheetConnector(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceDifferentialPair(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Passes the ellipse object kind, the raw parameter string, SchDocument and the view to
        /// the graphical view's object editor. The object handed back through newObject is not read
        /// afterwards. A view that is not an ISCH_GraphicalViewInterface makes the command return
        /// silently, and the other PlaceObject-based commands below follow this same path.
        /// </summary>
        public void PlaceEllipse(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eEllipse, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        /// <summary>
        /// Same placement path as PlaceEllipse, with the elliptical-arc object kind.
        /// </summary>
        public void PlaceEllipticalArc(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eEllipticalArc, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        /// <summary>
        /// Same placement path, with the object kind eImage.
        /// </summary>
        public void PlaceGraphicImage(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eImage, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceHarnessConnector(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceHarnessEntry(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceHyperlink(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PlaceIEEESymbol(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceIntelligentWire(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceJunction(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The object kind passed is ePolyline, so a placed line is a polyline object rather than a
        /// separate line kind.
        /// </summary>
        public void PlaceLine(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.ePolyline, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceNetLabel(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceNoERC(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PlaceNote(IServerDocumentView view, StringBuilder parameters)
        {
            if( view is ISCH_GraphicalViewInterface graView) // defensive, might be being driven by echo
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eNote, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceParameterSet(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Acts in only one case: on a graphical view whose parameters set UseBrowser to true and
        /// also carry an ID, it routes a command that shows a panel instead of placing anything.
        /// Every other combination, including a non-graphical view, ends in the exception at the
        /// bottom.
        /// </summary>
        public void PlacePart(IServerDocumentView view, StringBuilder parametersString)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                // Parsing turns the raw parameter text into key/value pairs so that UseBrowser and
                // ID can be looked up by name.
                var parameters = ParameterUtils.ParseParametersStateString(parametersString.ToString());

                // OK, here's the logic, from the Command Reference: "Opens the Components panel with the specified component library displayed". 
                //
                // This is a legacy of "Browse Libraries" dialog expectations.
                
                if (ParameterUtils.ParameterExistsAndEquals(parameters, "UseBrowser", true))
                {
                    // The running process is aborted as soon as UseBrowser matches, before ID is
                    // checked, so a call with UseBrowser but no ID still aborts it and then
                    // throws.
                    graView.CmdRunner().AbortRunningProcess();
                    
                    if (parameters.TryGetValue("ID", out string id))
                    {
                        // Example: ID=Abc produces the command text "Action=Show | SetFocus=True |
                        // ObjectKind=Panel | ID=Abc", with the ID value appended verbatim.
                        string newParameters = "Action=Show | SetFocus=True | ObjectKind=Panel | ID=" + id;
                        // The command goes to the Client:CustomizeResources handler through the
                        // DXP message router, together with the originating view. Returning here
                        // is the only way to skip the exception below.
                        DXP.Utils.MessageRouterSendCommandToModule("Client:CustomizeResources", newParameters, view);
                        return;
                    }
                }
            }

            throw new NotImplementedException("PlacePart is obsolete in this calling context. Use command PlaceIntegratedComponent to place part");
        }

        public void PlacePartFromLibraryEditor(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlacePartFromSchEditorPanel(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlacePieChart(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PlacePin(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same placement path, with the polygon object kind.
        /// </summary>
        public void PlacePolygon(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.ePolygon, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlacePort(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlacePowerPort(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PlaceHarnessSplice(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlacePredefinedHarnessConnector(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same placement path, with the probe object kind.
        /// </summary>
        public void PlaceProbe(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eProbe, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        /// <summary>
        /// Same placement path, with the rectangle object kind.
        /// </summary>
        public void PlaceRectangle(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eRectangle, parameters, true, TPlacementMode.TPlacementMode_Normal,
                    SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceRichTextDocument(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same placement path, with the rounded-rectangle object kind.
        /// </summary>
        public void PlaceRoundRectangle(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eRoundRectangle, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceRTFLink(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceSheetEntry(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceSheetSymbol(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void PlaceSignalHarness(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same placement path, with the text-frame object kind.
        /// </summary>
        public void PlaceTextFrame(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            if (view is ISCH_GraphicalViewInterface graView)
            {
                IGraphicalObject newObject = null;
                graView.ObjectEditor().PlaceObject(TObjectId.eTextFrame, parameters, true,
                    TPlacementMode.TPlacementMode_Normal, SchDocument, graView, ref newObject, null, 0.0);
            }
        }

        public void PlaceWire(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PreviousComponentLibraryEditor(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PreviousComponentPart(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void PrintDocument(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The command stops early when it is nested or when the server module lacks
        /// ISCHServerInterface. Otherwise it runs DoRedo inside two pairs of calls:
        /// InitProcess/ResetProcess on the outside and view BeginUpdate/EndUpdate on the inside.
        /// </summary>
        public virtual void Redo(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            // Depth 1 proceeds. A depth of 2 or more returns with nothing redone and no
            // notifications sent.
            if (GetServerModule().GetProcessControl().GetProcessDepth() > 1) // only do undo or redo in top process
            {
                return;
            }

            // InitProcess and ResetProcess are only reachable through ISCHServerInterface, so a
            // server module without it makes the command do nothing.
            if (GetServerModule() is not ISCHServerInterface server)
            {
                return;
            }

            server.InitProcess();
            // The closing calls mirror the opening ones in reverse order: EndUpdate follows
            // DoRedo, and ResetProcess comes last.
            SchDocument.GetState_ViewNotifier().Notify_BeginUpdate();
            GetUndoRedo().DoRedo();
            SchDocument.GetState_ViewNotifier().Notify_EndUpdate();
            server.ResetProcess();
        }

        public void RefactorSheetSymbol(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void RefactorSubcircuit(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void RemoveComponentPart(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void RemoveDuplicateComponentNames(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void RemoveTemplate(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            // The using declaration disposes the template container when the method exits, which
            // is after DoRemoveTemplate has run on its Value.
            using var container = GetTemplates();

            container.Value.DoRemoveTemplate(this, false);
        }

        public void RenameObjectText(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void RenameSheetSymbolFileName(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void ReportComponent(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void ReportComponentLibrary(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ResetUniqueIds(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ReverseSelectedSheetEntryOrder(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ScanComponent(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a selector for the invoking view, then makes exactly one selection call, chosen
        /// by the Action parameter. A missing Action or an unrecognised one falls back to
        /// SelectInside.
        /// </summary>
        public void Select(IServerDocumentView view, StringBuilder parameters)
        {
            var selector = CreateObjectSelector(view);

            var paramStr = parameters.ToString();

            var kvPairs = ParameterUtils.ParseParametersStateString( paramStr );

            // Example: "Action=lasso" reaches the Lasso branch because every comparison ignores
            // case. "Action=Box" matches no branch and ends in SelectInside.
            if (kvPairs.TryGetValue( "Action", out var action ) )
            {
                if ( action.EqualsIgnoreCase( "All"))
                {
                    selector.SelectAll();
                }
                else if (action.EqualsIgnoreCase("Connection"))
                {
                    selector.SelectConnection();
                }
                else if (action.EqualsIgnoreCase("Lasso"))
                {
                    selector.SelectLasso();
                }
                else if (action.EqualsIgnoreCase("InsideArea"))
                {
                    selector.SelectInside();
                }
                else if (action.EqualsIgnoreCase("OutsideArea"))
                {
                    selector.SelectOutside();
                }
                else if (action.EqualsIgnoreCase("TouchingArea"))
                {
                    selector.SelectTouching();
                }
                else if (action.EqualsIgnoreCase("TouchingLine"))
                {
                    selector.SelectTouchingLine();
                }
                else if (action.EqualsIgnoreCase("AllInUnion"))
                {
                    // This is the only branch that reads more than Action. IsContextSensitive
                    // receives the whole unparsed parameter string, not the parsed pairs.
                    selector.SelectAllInUnion(IsContextSensitive(paramStr));
                }
                else
                {
                    selector.SelectInside();
                }
            }
            else
            {
                selector.SelectInside();
            }
        }

        /// <summary>
        /// Works on the server module's numbered selection memories. Store and StorePlus call the
        /// Import_FromSelection methods, Recall and RecallPlus call the Export_ToSelection methods,
        /// Clear empties the memory, ShowDialog opens the memory control, and Apply highlights the
        /// memory's objects.
        /// </summary>
        public void SelectionMemory(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            // Server modules without ISelectionMemories make the command return silently.
            if ( this.GetServerModule() is not ISelectionMemories selMems )
            {
                return;
            }
            
            var kvPairs = ParameterUtils.ParseParametersStateString(parameters.ToString());

            int index = 0;
            // Index must be present and parse as an integer, otherwise the command returns before
            // Action is read. The initial 0 exists only to serve as the ref target of the parse.
            if (!ParameterUtils.ParameterExistsAndParseValue(kvPairs, "Index", ref index, ParameterUtils.ParseInt))
            {
                return;
            }

            if (!kvPairs.TryGetValue("Action", out var txt))
            {
                return;
            }

            // An Action outside the listed values falls through every branch and changes nothing.
            if( txt.EqualsIgnoreCase("Store"))
            {
                selMems.Import_FromSelection( index );
            }
            else if (txt.EqualsIgnoreCase("StorePlus"))
            {
                selMems.Import_FromSelectionPlus( index );
            }
            else if (txt.EqualsIgnoreCase("Recall"))
            {
                selMems.Export_ToSelection(index);
            }
            else if (txt.EqualsIgnoreCase("RecallPlus"))
            {
                selMems.Export_ToSelectionPlus(index);
            }
            else if (txt.EqualsIgnoreCase("Clear"))
            {
                selMems.ClearMemory(index);
            }
            else if (txt.EqualsIgnoreCase("ShowDialog"))
            {
                SelectionMemoryControl();
            }
            else if (txt.EqualsIgnoreCase("Apply"))
            {
                // An empty memory is skipped entirely. For example, Apply on memory 3 when it
                // holds no objects reads no options and changes no highlighting.
                if (selMems.ObjectCount( index ) == 0)
                {
                    return;
                }

                // All four options start false, are filled from the document's ini, and may then
                // be overridden by the parameters below.
                bool zoom = false;
                bool mask = false;
                bool select = false;
                bool clearExisting = false;
                
                // read the options from the document's ini
                GetSelectionMemoryApplyOptionsFromIni(ref zoom, ref mask, ref select, ref clearExisting);

                // Each of Mask, Zoom, Select and ClearExisting, when present, replaces the ini
                // value with whether it reads True. Absent keys keep the ini value. Example:
                // "Action=Apply|Index=2|Zoom=True" forces zoom on and leaves mask, select and
                // clearExisting as the ini set them.
                if (kvPairs.TryGetValue("Mask", out txt))
                {
                    mask = (txt == "True");
                }
                
                if (kvPairs.TryGetValue("Zoom", out txt))
                {
                    zoom = txt.EqualsIgnoreCase("True");
                }

                if (kvPairs.TryGetValue("Select", out txt))
                {
                    select = txt.EqualsIgnoreCase("True");
                }

                if (kvPairs.TryGetValue( "ClearExisting", out txt))
                {
                    clearExisting = txt.EqualsIgnoreCase( "True" );
                }

                // Each enabled option adds one flag to the highlight method set. With none
                // enabled, the set stays empty when it reaches DoHighlight.
                THighlightMethodSet method = new();
                if (zoom)
                {
                    method.Set(THighlightMethod.eHighlight_Zoom);
                }

                if (select)
                {
                    method.Set(THighlightMethod.eHighlight_Select);
                }

                if (mask)
                {
                    method.Set(THighlightMethod.eHighlight_Mask);
                }

                // clearExisting is passed alongside the flag set rather than as one of its flags.
                selMems.DoHighlight(index, method, clearExisting);
            }
        }

        /// <summary>
        /// Loops while the user keeps choosing locations. At each chosen point it hit-tests, moves
        /// the object found to the beginning of its container's object list, refreshes it, and
        /// flushes undo through FlushUndoIfNotGroupUndo.
        /// </summary>
        public void SendObjectToBack(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface graView)
            {
                return;
            }

            var location = new TLocation();

            // A false return from ChooseLocation ends both the loop and the command. The same
            // location variable is passed by ref on every pass.
            while (ChooseLocation(graView, Resources.ChooseObjectToSendToBack, ref location))
            {
                var hitTest = CreateAccessibleHitTest(location);
                var pickedObject = hitTest.GetObject_AskUserIfAmbiguous();

                // A miss, or a pick of the document object itself, ends the whole command and not
                // just this pass.
                if (pickedObject == null || DocumentUtils.IsDocumentObjectId(pickedObject.GetState_ObjectId()))
                {
                    return;
                }

                // BEGINMODIFY is broadcast before the move and ENDMODIFY in the finally block, so
                // listeners receive the closing message even if the move throws.
                RobotManager.SendMessage(pickedObject, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

                try
                {
                    // An object that has a container is reordered within that container; one
                    // without a container is reordered in SchDocument's own list. Both calls cast
                    // the picked object to IBasicContainer.
                    if (pickedObject.GetState_Container() != null)
                    {
                        pickedObject.GetState_Container().MoveObjectToBeginning((IBasicContainer)pickedObject);
                    }
                    else
                    {
                        SchDocument.MoveObjectToBeginning((IBasicContainer)pickedObject);
                    }
                }
                finally
                {
                    RobotManager.SendMessage(pickedObject, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
                }

                // After the modify pair closes, the object's size state is reset and it is
                // invalidated. Undo is then flushed, and its container is invalidated last.
                pickedObject.SetState_xSizeySize();
                pickedObject.GraphicallyInvalidate();
                FlushUndoIfNotGroupUndo();
                InvalidateContainer(pickedObject);
            }
        }

        /// <summary>
        /// Each pass takes two picks: first the object to move, then a reference object. The first
        /// object is moved before the reference, in its container's list or in SchDocument's list
        /// when it has no container.
        /// </summary>
        public void SendObjectToBackOf(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface graView)
            {
                return;
            }

            var location = new TLocation();

            while (ChooseLocation(graView, Resources.ChooseObjectToBringToFront, ref location))
            {
                var hitTest = CreateAccessibleHitTest(location);

                var pickedObject = hitTest.GetObject_AskUserIfAmbiguous();
                // A miss on the first pick breaks out of the loop, which ends the command.
                if (pickedObject == null)
                {
                    break;
                }

                // If the second ChooseLocation returns false, nothing is moved and the loop goes
                // back to asking for an object to move.
                if (ChooseLocation(graView, Resources.ChooseObjectToBringToFrontOf, ref location))
                {
                    var referenceHitTest = CreateAccessibleHitTest(location);

                    var referenceObject = referenceHitTest.GetObject_AskUserIfAmbiguous();

                    // No reference object, or the same object picked twice, ends the command
                    // without a move.
                    if (referenceObject == null || pickedObject == referenceObject)
                    {
                        break;
                    }

                    // Same begin/end modify pairing as in SendObjectToBack, with ENDMODIFY sent
                    // from the finally block.
                    RobotManager.SendMessage(pickedObject, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

                    try
                    {
                        if (pickedObject.GetState_Container() != null)
                        {
                            pickedObject.GetState_Container().MoveObjectBeforeReference((IBasicContainer)pickedObject, (IBasicContainer)referenceObject);
                        }
                        else
                        {
                            SchDocument.MoveObjectBeforeReference((IBasicContainer)pickedObject, (IBasicContainer)referenceObject);
                        }
                    }
                    finally
                    {
                        RobotManager.SendMessage(pickedObject, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
                    }

                    InvalidateContainer(pickedObject);
                    FlushUndoIfNotGroupUndo();
                }

            }
        }

        /// <summary>
        /// set or move a location mark
        /// </summary>
        /// <param name="view">The view</param>
        /// <param name="parameters">One of the following combinations:
        /// - "LocationMark=1|CurrentLocation=True": Set LocationMark1 at current location (crosshair position)
        /// - "LocationMark=1"                     : Interactively choose LocationMark1 to place
        /// </param>
        public void SetLocationMark(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            // Both paths below need the graphical view, either for its cursor position or for
            // interactive picking, so any other view returns at once.
            if (view is not ISCH_GraphicalViewInterface graView)
            {
                return;
            }

            var kvpList = ParameterUtils.ParseParametersStateString(parameters.ToString());

            // Mark 1 is used when LocationMark is missing, and also when its value is not an
            // integer. For example, "LocationMark=x" sets mark 1.
            int locationMarkNumber = 1;
            if (kvpList.TryGetValue("LocationMark", out var locationMark))
            {
                locationMarkNumber = int.TryParse(locationMark, out int locMrk) ? locMrk : 1;
            }

            var asCurrentLocation = false;
            if (kvpList.TryGetValue("CurrentLocation", out var currentLocation))
            {
                // Only "True" in any letter case selects the cursor path. "CurrentLocation=yes" or
                // a missing key takes the interactive path.
                asCurrentLocation = currentLocation.EqualsIgnoreCase("True");
            }

            if (asCurrentLocation)
            {
                // set location mark at the current cursor position
                // this is the same as double-pressing the location marker shortcut key 
                DoSetLocationMark(locationMarkNumber, graView.GetState_CursorX(), graView.GetState_CursorY());
            }
            else
            {
                // set location mark with user interaction (shortcut key behaviour)
                SetLocationMarkByUser( locationMarkNumber, graView );
            }
        }

        /// <summary>
        /// Asks for a point with ChooseLocation and stores it only on success. If the user cancels,
        /// the mark keeps its previous coordinates and set state.
        /// </summary>
        private void SetLocationMarkByUser(int locationMarkNumber, ISCH_GraphicalViewInterface graphicalViewInterface)
        {
            var location = new TLocation();
            if (ChooseLocation(graphicalViewInterface, Resources.ChooseLocationMarkPosition, ref location))
            {
                DoSetLocationMark(locationMarkNumber, location.X, location.Y);
            }
        }

        /// <summary>
        /// Writes both coordinates into the locationMarks entry and then flags it as set. The mark
        /// number is used directly as the index, so mark 1 is locationMarks[1].
        /// </summary>
        private void DoSetLocationMark(int locationMarkNumber, int x, int y)
        {
            locationMarks[locationMarkNumber].X = x;
            locationMarks[locationMarkNumber].Y = y;
            locationMarks[locationMarkNumber].IsSet = true;
        }

        public void SetupArrayPlacement(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void SetupPreferences(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void SetupPrinter(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void SwapSelectedSheetEntrySide(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void SynchronizeHierarchy(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public virtual void ToggleComponentDisplayMode(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ToggleComponentFittedInPhysicalSheet(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Flips the hotspot grid's on-state. It then updates environment variables before sending
        /// views a full update, and marks the document modified through SetModified.
        /// </summary>
        public void
            ToggleElectricalGrid(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            SchDocument.SetState_HotSpotGridOn(!(SchDocument.GetState_HotspotGridOn()));
            SchDocument.UpdateEnvironmentVariables();
            SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
            SetModified(true);
        }

        public virtual void ToggleHiddenPins(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ToggleIOTypeInSelectedSheetSymbol(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        public void ToggleSelectedSheetEntryIO(RT_ClientServerInterface.IServerDocumentView view,
            StringBuilder parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates a selector for the view and lets it toggle its items. The parameters are not
        /// parsed.
        /// </summary>
        public void ToggleSelection(IServerDocumentView view, StringBuilder parameters)
        {
            var selectObjs = CreateObjectSelector(view);

            selectObjs.ToggleItems();
        }

        /// <summary>
        /// Creates a selector for the view and lets it toggle a single item.
        /// </summary>
        public void ToggleSingleObjectSelection(IServerDocumentView view, StringBuilder parameters)
        {
            var objSelector = CreateObjectSelector(view);

            objSelector.ToggleSingleItem();
        }
        /// <summary>
        /// Steps the grid preset held in Preferences for the document's unit system, forward by
        /// default or backward for Direction=Reverse. It then copies the new preset's snap, hotspot
        /// and visible grid sizes and on-states into SchDocument inside a begin/end modify
        /// broadcast.
        /// </summary>
        public void ToggleSnapGrid(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface graView)
            {
                return;
            }
            
            bool invert = false;
            var kvPairs = ParameterUtils.ParseParametersStateString(parameters.ToString());
            // invert becomes true only when Direction is given and is "Reverse"; with no
            // Direction key it stays false.
            if (kvPairs.TryGetValue("Direction", out var direction))
            {
                if (direction.EqualsIgnoreCase("Reverse"))
                {
                    invert = true;
                }
            }

            // The visible grid size and on-state are captured before any change, so the final
            // check can request a redraw only when one of them differs.
            var oldVisibleGridSize = SchDocument.GetState_VisibleGridSize();
            var oldVisibleGridOn = SchDocument.GetState_VisibleGridOn();
            
            // The step is stored in the shared Preferences instance, so it happens even when no
            // current preset is returned afterwards.
            Preferences.Instance.ToggleCurrentGridPreset(SchDocument.GetState_UnitSystem(), invert);
            
            var grid = Preferences.Instance.GetCurrentGridPreset(SchDocument.GetState_UnitSystem());
            // With no current preset, SchDocument is left untouched, the captured values still
            // match, and no redraw is requested.
            if (grid != null)
            {
                // The null-conditional calls skip both broadcasts when RobotManager is null, but
                // the grid values are still written.
                RobotManager?.SendMessage(SchDocument, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

                SchDocument.SetState_SnapGridSize(grid.GetState_SnapGridSize());
                SchDocument.SetState_HotSpotGridSize(grid.GetState_HotspotGridSize());
                SchDocument.SetState_VisibleGridSize(grid.GetState_VisibleGridSize());
                SchDocument.SetState_SnapGridOn(grid.GetState_SnapGridOn());
                SchDocument.SetState_HotSpotGridOn(grid.GetState_HotspotGridOn());
                SchDocument.SetState_VisibleGridOn(grid.GetState_VisibleGridOn());

                // Runs after all six setters and inside the begin/end modify pair.
                SchDocument.UpdateEnvironmentVariables();
                
                RobotManager?.SendMessage(SchDocument, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);

                SchDocument.GraphicallyInvalidate();
                SchDocument.DocumentModifiedChanged(true);

                // The logical cursor position and the status bar are refreshed after the grid
                // sizes are applied and before the full update notification.
                graView.UpdateLogicalCursorPosition();

                Update_StatusBar();
                
                SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
            }

            // Handle the UI redraw the canvas if grid features actually changed
            if (SchDocument.GetState_VisibleGridSize() != oldVisibleGridSize || 
                SchDocument.GetState_VisibleGridOn() != oldVisibleGridOn)
            {
                // Example: a preset change that alters only the snap grid, keeping the visible
                // grid size and on-state, gets no explicit redraw beyond the full update sent
                // above.
                graView.Redraw();
            }
        }

        /// <summary>
        /// Flips only the visible grid's on-state, and marks the document modified through
        /// DocumentModifiedChanged rather than SetModified. It then issues a zoom redraw followed
        /// by a full update.
        /// </summary>
        public void ToggleVisibleGrid(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            SchDocument.SetState_VisibleGridOn(!(SchDocument.GetState_VisibleGridOn()));
            SchDocument.DocumentModifiedChanged(true);
            SchDocument.GetState_ViewNotifier().Notify_ZoomRedraw();
            SchDocument.GetState_ViewNotifier().Notify_FullUpdate();
        }
        
        /// <summary>
        /// Follows Redo step for step, calling DoUndo in place of DoRedo. The same depth check and
        /// server-interface requirement apply.
        /// </summary>
        public virtual void Undo(RT_ClientServerInterface.IServerDocumentView view, StringBuilder parameters)
        {
            // Depth 1 proceeds; a depth of 2 or more returns with nothing undone.
            if (GetServerModule().GetProcessControl().GetProcessDepth() > 1) // only do undo or redo in top process
            {
                return;
            }

            if (GetServerModule() is not ISCHServerInterface server)
            {
                return;
            }

            // InitProcess and BeginUpdate open before DoUndo, and their counterparts close after
            // it in reverse order.
            server.InitProcess();
            SchDocument.GetState_ViewNotifier().Notify_BeginUpdate();
            GetUndoRedo().DoUndo();
            SchDocument.GetState_ViewNotifier().Notify_EndUpdate();
            server.ResetProcess();
        }
    }
}
