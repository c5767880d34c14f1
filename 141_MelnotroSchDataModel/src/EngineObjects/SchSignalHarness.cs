/*
 * Builds the engine object for a signal harness, a bus-like wire whose harness type and hover text
 * come from the compiled harness net and the project's harness definitions. Create is the entry
 * point: it constructs the object and then runs Init, and CreateInstance routes through it. The
 * popup text begins with the object kind name and gains a net name and a harness definition
 * summary only when each lookup along the workspace, project, definition list and net path
 * succeeds.
 */
using System;


using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    using RT_Workspace;
    using System.Reflection;

    #region SchSignalHarness
    public class SchSignalHarness : SchBus, ISchSignalHarness
    {
        /// <summary>
        /// Init must run after the constructor, so callers should use Create rather than the
        /// protected constructor.
        /// </summary>
        public static SchSignalHarness Create(Melnotro.Sch.DataModel.Objects.SchDataSignalHarness dataObject)
        {
            var schsignalHarness = new SchSignalHarness(dataObject);
            schsignalHarness.Init();
            return schsignalHarness;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Melnotro.Sch.DataModel.Objects.SchDataSignalHarness);
        }


        protected SchSignalHarness(Melnotro.Sch.DataModel.Objects.SchDataSignalHarness dataObject)
            : base(dataObject)
        {
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSignalHarness;
        }

        public string GetState_HarnessType()
        {
            // Returns an empty string when no harness net is found for this object, so callers
            // never receive null.
            var network = SchDataModel.Instance.Helper.GetHarnessNetFromHarnessNetObject(this);
            return network?.DM_HarnessType() ?? string.Empty;
        }

        /// <summary>
        /// Gets the text to be displayed in popups, like ownerpart status tip, etc.
        /// a popuptext window is triggered when a hint was detected by the code
        /// </summary>
        /// <returns>a string with the new popup text to show when the user
        /// hoovers his mouse over this object </returns>
        public override string GetState_PopupString()
        {
            // Starts as the plain object kind name, which is what gets returned when no document,
            // workspace or project can be found.
            string rec = Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()];

            ISchDocument document = GetOwnerDocumentExt();
            IWorkspace ws = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<IWorkspace>();
            if (document == null || ws == null)
                return rec;

            // The workspace is asked for the document by the server document's name, and the
            // project is reached through that document.
            IDocument ideDoc = ws.DM_GetDocumentFromPath(document.ServerDocument().GetDocumentName());
            var prj = ideDoc?.DM_Project();
            if (prj == null)
                return rec;

            // Harness details are only added when the project supports signal harnesses; otherwise
            // the text skips straight to the mask and error lines.
            ISignalHarnessProject harnessProject = prj as ISignalHarnessProject;
            if (harnessProject != null)
            {
                IHarnessDefinitionList harnessDefinitions = harnessProject.DM_GetHarnessDefinitionList();
                if (harnessDefinitions != null)
                {
                    INet harnessPin = SchDataModel.Instance.Helper.GetHarnessNetFromHarnessNetObject(this);
                    if (harnessPin != null)
                    {
                        // The full net name is appended only if the net has at least one net
                        // label.
                        if (harnessPin.DM_NetLabelCount() > 0)
                        {
                            rec = rec + " " + harnessPin.DM_FullNetName();
                        }

                        string htype = harnessPin.DM_HarnessType();
                        if (!string.IsNullOrEmpty(htype))
                        {
                            // Definitions are loaded before the lookup by harness type, so the
                            // lookup sees the current definitions.
                            harnessDefinitions.DM_LoadHarnessDefinitions();

                            IHarnessDefinition harnessDef = harnessDefinitions.DM_GetState_HarnessDefinition_ByType(htype);
                            if (harnessDef != null)
                            {
                                string hdtext = Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessUtils.GetHarnessDefinitionPopupString(harnessDef, htype);
                                rec = rec + Environment.NewLine + hdtext;
                            }
                        }
                    }
                }
            }

            // Mask and error lines are appended after any harness details, each on its own line,
            // in this order.
            if (GetState_CompilationMasked())
                rec = rec + Environment.NewLine + "Removed by Compilation Mask";

            if (GetState_ErrorKind() != TErrorKind.eError_NoError && GetState_DisplayError() && !string.IsNullOrEmpty(GetState_ErrorString()))
                rec = rec + Environment.NewLine + GetState_ErrorString();

            return rec;
        }


        #region Obsolete Paste Functions (after data split)

        /// <summary>
        /// The exception message is the runtime type name and method name joined by a dot, for
        /// example "SchSignalHarness.Import_FromUser".
        /// </summary>
        public override bool Import_FromUser()
        {
            throw new NotImplementedException(this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override bool Import_FromUser_Vertex(int vertexIndex)
        {
            throw new NotImplementedException(this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override bool Import_FromUser_VertexReadOnly()
        {
            throw new NotImplementedException(this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        #endregion Obsolete Paste Functions (after data split)


    }

    #endregion SchSignalHarness

}
