/*
 * Handles in-place editing of component designators. In the editor view the logical text is edited
 * directly unless it is read-only. Elsewhere the physical designator is edited and pushed into the
 * project's designator records through Annotate. Annotate finds the project document matching the
 * schematic document and physical sheet, then locates the component whose sub-part carries the
 * schematic handle, compiling once if it is missing. It then records the new designator for every
 * sub-part inside an ECO begin/end pair. In-place editing is refused for locked designators.
 */
using Melnotro.Sch.Base.Utils;
using System.Threading.Tasks;
using DXP;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorDesignator : EditorLabel
    {
        public EditorDesignator(IPreferences preferences)
          : base(preferences)
        {
        }

        private static IDocument FindDMDocument(string documentName, string physicalSheetName)
        {
            IProject currentProject = IoCProvider.Resolve<IWorkspace>().DM_FocusedProject();
            int documentIndex = 0;
            int lastDocumentIndex = currentProject.DM_PhysicalDocumentCount() - 1;
            while (documentIndex <= lastDocumentIndex)
            {
                IDocument physicalDocument = currentProject.DM_PhysicalDocuments(documentIndex);
                if (StringUtils.SameText(physicalDocument.DM_FullPath(), documentName) && StringUtils.SameText(physicalDocument.DM_PhysicalRoomName(), physicalSheetName))
                    return physicalDocument;
                ++documentIndex;
            }
            return null;
        }

        private static IComponent FindDMComponent(
          IDocument document,
          ISchComponent component,
          out IPart part)
        {
            // On a match, part holds the sub-part whose schematic handle equals the component's.
            // Without a match, part is left null or at the last sub-part scanned, and null is
            // returned.
            part = null;
            int componentIndex = 0;
            int lastComponentIndex = document.DM_ComponentCount() - 1;
            while (componentIndex <= lastComponentIndex)
            {
                IComponent dmComponent = document.DM_Components(componentIndex);
                int subPartIndex = 0;
                int lastSubPartIndex = dmComponent.DM_SubPartCount() - 1;
                while (subPartIndex <= lastSubPartIndex)
                {
                    part = dmComponent.DM_SubParts(subPartIndex);
                    if (string.Equals(component.GetState_Handle(), part.DM_SchHandle()))
                        return dmComponent;
                    ++subPartIndex;
                }
                ++componentIndex;
            }
            return null;
        }

        private string Annotate(
          IDesignator designator,
          ISCH_GraphicalViewInterface view,
          bool newDesignatorLocked,
          string newPhysicalDesignator)
        {
            ISchComponent component = (ISchComponent)designator.GetState_Container();
            ISchDocument document = component.GetOwnerDocumentExt();
            if (document == null)
                return string.Empty;
            IWorkspace workspace = IoCProvider.Resolve<IWorkspace>();
            IPart part;
            IComponent componentInformation;
            IProject projectProperties;
            int compileCount = 0;
            // At most one compile is tried: a miss on the first pass compiles and loops, and a
            // miss on the second pass returns an empty string.
            do
            {
                IDocument dmDocument = EditorDesignator.FindDMDocument(document.GetState_DocumentName(), view.GetState_PhysicalSheetName());
                if (dmDocument == null)
                    return string.Empty;
                projectProperties = workspace.DM_FocusedProject();
                componentInformation = EditorDesignator.FindDMComponent(dmDocument, component, out part);
                if (componentInformation == null)
                {
                    if (compileCount >= 1)
                        return string.Empty;
                    workspace.DM_FocusedProject().DM_Compile();
                    ++compileCount;
                }
            }
            while (componentInformation == null);
            // Every sub-part gets the new lock state and physical designator inside one ECO
            // begin/end bracket. The component then updates its physical designators
            // incrementally.
            projectProperties.DM_DesignatorRecord_ECOBegin();
            int subPartIndex = 0;
            int lastSubPartIndex = componentInformation.DM_SubPartCount() - 1;
            while (subPartIndex <= lastSubPartIndex)
            {
                IPart subPart = componentInformation.DM_SubParts(subPartIndex);
                ((IPartProperties)subPart).DM_SetNewHasDesignatorRecord(true);
                ((IPartProperties)subPart).DM_SetNewDesignatorLocked(newDesignatorLocked);
                ((IPartProperties)subPart).DM_SetNewPhysicalDesignator(newPhysicalDesignator);
                projectProperties.DM_DesignatorRecord_ECOAnnotatePhysicalComponent(subPart);
                ++subPartIndex;
            }
            projectProperties.DM_DesignatorRecord_ECOEnd();
            componentInformation.DM_IncrementallyUpdatePhysicalDesignators(true, newDesignatorLocked, newPhysicalDesignator);
            // The returned display string comes from the sub-part matched during the search, not
            // from the sub-parts in the loop.
            return part.DM_FullPhysicalDesignatorForDisplay();
        }

        private bool IsDesignatorLocked(IGraphicalObject graphicalObject)
        {
            if (!(graphicalObject is IDesignator designator))
                return false;
            // In a library, the lock of the library's current component decides. Without a current
            // component, the check falls through to the component-container test, and any other
            // container counts as unlocked.
            if (designator.GetState_Container() is ISchLib container)
            {
                ISchComponent currentSchComponent = container.GetState_CurrentSchComponent();
                if (currentSchComponent != null)
                    return currentSchComponent.GetState_DesignatorLocked();
            }
            return designator.GetState_Container() is ISchComponent state_Container && state_Container.GetState_DesignatorLocked();
        }

        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            IPreferences iocPreferences = IoCProvider.Resolve<IPreferences>();
            ISchDocument document = graphicalObject.GetOwnerDocumentExt();
            // Editing needs the base permission, then either the editor view or the
            // expand-component-designators preference, and finally an unlocked designator.
            return this.CanEditTextInPlaceBase(graphicalObject) && ((document != null && document.IsInEditorView()) || iocPreferences.Get_ExpandComponentDesignators()) && !this.IsDesignatorLocked(graphicalObject);
        }

        protected override async Task<bool> EditObjectTextInPlaceAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            if (!(graphicalObject is IDesignator designator))
                return false;
            bool edited = false;
            ISchDocument document = designator.GetOwnerDocumentExt();
            if (document.IsInEditorView())
            {
                if (designator.GetState_ValueIsReadOnly())
                    return false;
                edited = await base.EditObjectTextInPlaceAsync(graphicalObject, view);
            }
            else
            {
                // Text temporarily holds the physical designator so the base editor edits that
                // value; finally puts the original text back whether or not the edit succeeds.
                string saveText = designator.GetState_Text();
                try
                {
                    designator.SetState_Text(designator.GetState_PhysicalDesignator());
                    edited = await base.EditObjectTextInPlaceAsync(graphicalObject, view);
                    if (edited)
                    {
                        string newPhysicalDesignator = designator.GetState_Text();
                        // Annotate is called with locked set to true, so an edited physical
                        // designator is recorded as locked. The string Annotate returns, which is
                        // empty if the component was not found, becomes the override.
                        designator.SetState_OverrideDisplayString(this.Annotate(designator, view, true, newPhysicalDesignator));
                        designator.SetState_PhysicalDesignator(newPhysicalDesignator);
                        document.UpdateDisplayForCurrentSheet();
                    }
                }
                finally
                {
                    designator.SetState_Text(saveText);
                }
            }
            return edited;
        }
    }
}
