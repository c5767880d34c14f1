using System;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Commands;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
   public class EditorParameter : EditorLabel
   {
      public EditorParameter(IPreferences preferences) : base(preferences)
      {
      }

      /// <summary>
      /// Records an edited parameter value as a variation in the focused project's current variant.
      /// The schematic part is matched to a component by its handle.
      /// </summary>
      private void DoVariation(ISchComponent schComponent, ISCH_GraphicalViewInterface view, ISchParameter schParameter, string newVariedValue)
      {
         var schDocument = schComponent.GetOwnerDocumentExt();
         if (schDocument == null)
         {
            return;
         }

         string sheetName = view.GetState_PhysicalSheetName();
         IDocument docToEdit = DocumentUtils.FindDMDocument(schDocument.GetState_DocumentName(), sheetName);
         if (docToEdit == null)
         {
            return;
         }

         var workspace = IoCProvider.ResolveOptional<IWorkspace>();
         var project = workspace?.DM_FocusedProject();
         var currentPV = project?.DM_CurrentProjectVariant();
         // With no current variant nothing is stored, so persistence stays limited to variations.
         if (currentPV == null)
         {
            return; // we could use the nominal projectvariant here, but then it would mean it would bypass the option 'allow persistency for variations only' 
         }

         using (new ComWrapperExt<IProject>(project, workspace, false))
         {
            int componentsCount = docToEdit.DM_ComponentCount();
            for (int n = 0; n < componentsCount; n++)
            {
               IComponent component = docToEdit.DM_Components(n);
               IComponentVariation componentVariation = currentPV.DM_FindComponentVariationByUniqueId(component.DM_UniqueId());

               int partCount = component.DM_SubPartCount();
               for (int partIndex = 0; partIndex < partCount; partIndex++)
               {
                  IPart part = component.DM_SubParts(partIndex);
                  // Each component's sub-parts are searched. The first part whose handle matches
                  // the schematic component ends the whole method.
                  if (string.Equals(schComponent.GetState_Handle(), part.DM_SchHandle()))
                  {
                     if (componentVariation == null)
                     {
                        // A component that has no variation yet gets one keyed by designator and
                        // unique id, with no variation kind so the component stays fitted.
                        componentVariation = currentPV.DM_AddComponentVariation();
                        componentVariation.DM_SetPhysicalDesignator(component.DM_PhysicalDesignator());
                        componentVariation.DM_SetUniqueId(component.DM_UniqueId());
                        componentVariation.DM_SetVariationKind(TVariationKind.eVariation_None);
                     }

                     var var = componentVariation.DM_FindParameterVariation(schParameter.GetState_Name());

                     // check if we actually already have a variation, and the new value is the same as the original value
                     if (string.Equals(newVariedValue, schParameter.GetState_Text()))
                     {
                        if (var == null)
                        {
                           // nothing to do
                           return;
                        }

                        // remove existing text variation
                        for (int n1 = 0, j = componentVariation.DM_VariationCount(); n1 < j; n1++)
                        {
                           if (componentVariation.DM_Variations(n1) == var)
                           {
                              componentVariation.DM_RemoveParameterVariation(n1);
                              return;
                           }
                        }

                        return;
                     }

                     // A parameter variation is created on first edit and then reused, so repeated
                     // edits overwrite the varied value.
                     if (var == null)
                     {
                        var = componentVariation.DM_AddParameterVariation();
                        var.DM_SetParameterName(schParameter.GetState_Name());
                     }

                     var.DM_SetVariedValue(newVariedValue);
                     return;
                  }
               }
            }
         }
      }

      protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
      {
         var schParameter = graphicalObject as ISchParameter;
         bool resetOverride = false;
         try
         {
            // For the duration of the move, the shown display string is pinned as an override so
            // the text does not change while dragging. It is cleared only if this method set it.
            if (schParameter != null && string.IsNullOrEmpty(schParameter.GetState_OverrideDisplayString()))
            {
               schParameter.SetState_OverrideDisplayString(schParameter.GetState_DisplayString());
               resetOverride = true;
            }

            return await base.EditObjectLocationAsync(graphicalObject, view);
         }
         finally
         {
            if (resetOverride)
            {
               schParameter.SetState_OverrideDisplayString("");
            }
         }
      }


      public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
      {
         return CanEditTextInPlaceBase(graphicalObject);
      }


      protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
      {
         var parameter = graphicalObject as ISchParameter;
         if (parameter == null)
         {
            return false;
         }

         var document = parameter.GetOwnerDocumentExt();
         // The document is assumed non-null here, which differs from the null check in the label
         // editor.
         if (document.IsInEditorView())
         {
            if (parameter.GetState_ValueIsReadOnly())
            {
               return false;
            }

            return await base.EditObjectTextInPlaceAsync(graphicalObject, view);
         }

         //we are outside editor, so we are editing linked data. 
         // In SCH. the .Text property of a param on a component instance is
         // invariably the value from its IParameterVariation (if any), but
         // in the db, the actual field value is found in dbLink overrides
         // of GetState_Text and AssociatedDatabaseValue.
         // Here we trick the base Label's editor to operate against the api
         // and then we add the variation after the base result.
         // So its Text is the var, the actual Text in the db field is
         // the object's description.

         string saveText = parameter.GetState_Text();
         bool result;
         try
         {
            // When an override is displayed, the user edits the description text rather than the
            // stored text.
            if (!string.IsNullOrEmpty(parameter.GetState_OverrideDisplayString()))
            {
               parameter.SetState_Text(parameter.GetState_Description());
            }

            result = await base.EditObjectTextInPlaceAsync(graphicalObject, view);

            // if the user did not cancel the modal edit, save off the Text they
            // entered, restore the original to Text, then create/modify/delete the
            // IParameterVariation as required
            if (result)
            {
               string newVariedValue = parameter.GetState_Text();
               // The parameter's own text is put back, so the edit lives only in the variation.
               parameter.SetState_Text(saveText);

               // The container is cast directly, so outside editor view the parameter must belong
               // to a component.
               DoVariation((ISchComponent) parameter.GetState_Container(), view, parameter, newVariedValue);

               //!!! we need to update the display because in the editor the parameter value
               //!!! is dependent upon project variants
               document.UpdateDisplayForCurrentSheet();
            }
         }
         finally
         {
            // Runs even on cancel or an exception, so the parameter's text always ends unchanged.
            parameter.SetState_Text(saveText);
         }

         return result;
      }
   }
}
