/*
 * Renders a 3D model file into a preview panel through the PCB server's model editor. UpdateView
 * records the path through the base class and makes sure an external form component exists. It
 * then checks whether the file extension needs a supported technology set. After that it builds a
 * temporary component body and library component, attaches the loaded model, and asks the model
 * editor to draw that component into the shared external form. A black status label laid over the
 * content reports each outcome and is hidden once drawing succeeds. The external form is fetched
 * on first access and reused across calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using TObjectId = RT_PCB.TObjectId;
using TObjectCreationMode = RT_PCB.TObjectCreationMode;
using Melnotro.Controls.Wpf;
using DXP;
using PCB;
using SCH;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Properties;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class Preview3DModel : PreviewBaseClass
    {
        private readonly Label model3dPreviewLabel;
        /// <summary>
        /// Extensions are compared after upper-casing, so ".x_t" also matches; files with these
        /// extensions are previewed only when the server reports the SWTechnology set as supported.
        /// </summary>
        private readonly List<string> secureExtensions = new List<string>() { ".X_T", ".X_B", ".SLDPRT" };

        private const string ModelNotSpecified = "Model is not specified";
        private const string DrawingModelMesage = "Drawing model...";
        private const string ErrorDrawingModel = "An error has occurred during drawing model process";

        /// <summary>
        /// Technology set name asked of the server security interface for files whose extension is
        /// in secureExtensions.
        /// </summary>
        public const string SWTechnology = "SolidWorks_Collaboration_with_Melnotro_Designer";

        /// <summary>
        /// Read on every access, so a server started after construction is picked up; UpdateView
        /// returns early while it is null.
        /// </summary>
        private IPCB_ServerInterface Server { get => PCB.GlobalVars.PCBServer; }

        private IModelEditor modelEditor;
        private IExternalForm externalFormPainter;

        protected override string PreviewName => "3D model";

        public Preview3DModel(string serverName) : base(serverName)
        {
            // The status label is added after the base class's not-started label, and
            // Show3DModelPreviewLabel brings it to front so it covers both that label and the
            // drawn form.
            model3dPreviewLabel = new Label();
            ContentControl.Controls.Add(model3dPreviewLabel);
            InitLabel(model3dPreviewLabel);
        }

        public override void UpdateView(string modelPath, string componentName)
        {
            base.UpdateView(modelPath, componentName);

            // Clears any message left from a previous call before the new model is checked.
            Hide3DModelPreviewLabel();

            // With no server or no external form there is nothing to draw;
            // InitialiseExternalFormComponent leaves the base label's visibility unchanged when it
            // returns false.
            if ((Server == null) || !InitialiseExternalFormComponent()) { return; }

            if (!IsTechnologySupported(modelPath, Server as IServerSecurity))
            {
                Show3DModelPreviewLabel(Resources.InvalidSWLicenseMessage);
                return;
            }

            // An interface-mode component body is created only to carry the model; each early
            // return below destroys it before leaving.
            var component = IPCB_ServerInterfaceHelper.PCBObjectFactory(Server, TObjectId.eCompBodyObject, TDimensionKind.eIndentKind_Outdent, TObjectCreationMode.ePCB_CreateInterfaceObject);
            var compBody = component as IPCB_ComponentBody;
            if (compBody == null)
            {
                IPCB_ServerInterfaceHelper.DestroyPCBObject(Server, ref component);
                Show3DModelPreviewLabel(ErrorDrawingModel);
                return;
            }

            // Loads the model from the file; a null or empty model is reported with the
            // not-specified message.
            var model = IPCB_ComponentBodyHelper.ModelFactory_FromFilename(compBody, modelPath, true);
            if (model == null || model.IsEmpty())
            {
                IPCB_ServerInterfaceHelper.DestroyPCBObject(Server, ref component);
                Show3DModelPreviewLabel(ModelNotSpecified);
                return;
            }

            // The label is shown and pending UI events are processed so the drawing message paints
            // before the draw call runs.
            Show3DModelPreviewLabel(DrawingModelMesage);
            ApplicationEvents.DoEvents();

            IPCB_LibComponent tempComp = null;

            try
            {
                // modelEditor was assigned by the CurrentExternalForm getter; if it does not also
                // implement IModelEditor2, the cast gives null and the draw call fails into the
                // catch block.
                IModelEditor2 modelEditor2 = modelEditor as IModelEditor2;
                // The body is placed in a temporary library component with drawing enabled, and
                // that component is what gets passed to the editor.
                tempComp = IPCB_ServerInterfaceHelper.CreatePCBLibComp(Server);
                tempComp.AddPCBObject(compBody);
                compBody.SetModel(model);
                tempComp.SetState_EnableDraw(true);

                IPCB_Primitive tempCompAsPCBPrim = tempComp;
                //note that the PCB comp returned HAS to be cast to a IPCB_Primitive
                modelEditor2.DrawModel_FromPCBPrimitive(CurrentExternalForm, tempCompAsPCBPrim);

                //Preview panel
                CurrentExternalComponent.SetExternalForm(CurrentExternalForm);

                // Success path: the status label is hidden so the drawn form shows.
                Hide3DModelPreviewLabel();
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);

                Show3DModelPreviewLabel(ErrorDrawingModel);

                // Detaches the form from the panel so a failed drawing is not left on screen.
                ClearView();
            }
            finally
            {
                // Both temporary objects are destroyed only when the library component was
                // created: first the library component through its IPCB_Primitive reference, then
                // the component body.
                if (tempComp != null)
                {
                    IPCB_Primitive tempCompAsPCBPrim = tempComp;
                    IPCB_ServerInterfaceHelper.DestroyPCBObject(Server, ref tempCompAsPCBPrim);
                    IPCB_ServerInterfaceHelper.DestroyPCBObject(Server, ref component);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Fetches the external form from the server's model editor and caches it. It returns null
        /// while the server is not a model editor and tries again on the next access.
        /// </summary>
        protected override IExternalForm CurrentExternalForm
        {
            get
            {
                if (externalFormPainter == null)
                {
                    modelEditor = Server as IModelEditor;

                    if (modelEditor != null)
                    {
                        externalFormPainter = IModelEditorHelper.GetExternalForm(modelEditor);
                    }
                }

                return externalFormPainter;
            }
        }

        /// <summary>
        /// Detaches the external form from the panel without destroying it, so the next UpdateView
        /// can attach it again.
        /// </summary>
        public override void ClearView()
        {
            if (CurrentExternalComponent == null) { return; }

            CurrentExternalComponent.SetExternalForm(null);
        }

        /// <summary>
        /// Example: "part.SLDPRT" gives ".SLDPRT", which is in secureExtensions, so the result
        /// depends on serverSecurity; "part.step" gives ".STEP" and returns true without asking.
        /// </summary>
        private bool IsTechnologySupported(string fileName, IServerSecurity serverSecurity)
        {
            var extension = Path.GetExtension(fileName).ToUpper();

            return !secureExtensions.Contains(extension) 
                || (serverSecurity != null && serverSecurity.IsTechnologySetSupported(SWTechnology));
        }

        private void Show3DModelPreviewLabel(string caption)
        {
            model3dPreviewLabel.Text = caption;
            model3dPreviewLabel.Visible = true;
            model3dPreviewLabel.BringToFront();
        }

        private void Hide3DModelPreviewLabel()
        {
            model3dPreviewLabel.Visible = false;
        }
    }
}
