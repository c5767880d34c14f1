/*
 * Supplies editing behaviour for sheet entries, which are objects held inside sheet symbols. When
 * a container must be chosen, ChooseContainerByRollOverAsync first reads a "Container" value from
 * the parameter string. If GetSheetSymbolByDesignator finds a sheet symbol in the document with
 * that sheet name, that symbol is returned with no user prompt. Otherwise the user picks a sheet
 * symbol by rolling over it. In-place text editing follows the base check, and is also refused
 * when the entry's container is owned by a reuse sheet symbol.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utilities;
using Melnotro.Edp.Classes.Guids;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DataModel;
using Melnotro.Sch.DataModel.DataModel.Graphical;
using Melnotro.Sch.DataModel.DataModel.Objects;
using Melnotro.Sch.DataModel.DataModel.StorageManager;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Memory;
using Melnotro.Sch.DataModel.Templates.DocumentTemplate;
using Melnotro.Sch.Gui.Forms.Dialogs;
using Melnotro.Sch.Gui.Forms.ObjectInspector.Wizards;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Layer2Base.Graphical.Styles;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorSheetEntry : EditorBasicEntry
    {
        protected async override Task<ChooseObjectByRollOverResult> ChooseContainerByRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view, string parameters)
        {
            ChooseObjectByRollOverResult result;
            ISchSheetSymbol schSheetSymbol = null;
            // The parameter state string is parsed into a key/value map; a missing "Container" key
            // sends control straight to the interactive prompt.
            var stringParameterMap = ParameterUtils.ParseParametersStateString(parameters);
            if (stringParameterMap.TryGetValue("Container", out var value))
            {
                // The value is matched against sheet names. Only objects in the sheet-symbol
                // object set are considered.
                schSheetSymbol = GetSheetSymbolByDesignator(document, value, new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSheetSymbol));
            }
            if (schSheetSymbol != null)
            {
                // A symbol found by name is handed back with the silent exit state, so no
                // roll-over prompt is shown in this branch.
                result = new ChooseObjectByRollOverResult
                {
                    RollOverExitState = Rt_Schematic.TRollOverExitState.SILENTLY_FILL_EXISTING_HITLIST,
                    ChosenObject = schSheetSymbol
                };
            }
            else
            {
                Rt_Schematic.TObjectSet filter = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSheetSymbol);
                // Reached when there is no "Container" value or no sheet symbol matches it; the
                // prompt is filtered to sheet symbols and keeps the editor's ModalMode.
                result = await ChooseGrafObjectByRollOverAsync(document, filter, "Choose sheet symbol...", graphicalObject, ModalMode);
            }

            return result;
        }

        /// <summary>
        /// Return true if the object can be edited inplace (via ctrl+double click)
        /// </summary>
        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
        {
            if (!CanEditTextInPlaceBase(graphicalObject))
            {
                return false;
            }

            // Text is editable in place only when the base check passes and the owner of the
            // object's container owner is not an ISchReuseSheetSymbol.
            return !(graphicalObject.GetSchDataObject().GetOwnerContainerOwner() is ISchReuseSheetSymbol);
        }

        /// <summary>
        /// Returns the first first-level sheet symbol whose calculated sheet name matches
        /// designator under DXP.StringUtils.SameText. Returns null when document is null or nothing
        /// matches.
        /// </summary>
        protected ISchSheetSymbol GetSheetSymbolByDesignator(ISchDocument document, string designator, Rt_Schematic.TObjectSet symbolTypes)
        {
            if (document == null)
            {
                return null;
            }
            Rt_Schematic.TObjectSet filter = symbolTypes;
            SchIterator schIterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eLookInsideChildren);
            // Only first-level objects are visited, so symbols nested deeper in the document are
            // never matched.
            schIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
            schIterator.AddFilter_ObjectSet(ref filter);
            ISchSheetSymbol result = null;
            foreach (ISchSheetSymbol item in schIterator.GetObjects<ISchSheetSymbol>())
            {
                // The break runs at the top of the pass after a match, so the first match wins.
                // For example, if two symbols are both named "Power", the earlier one in iteration
                // order is returned.
                if (result != null)
                {
                    break;
                }
                if (DXP.StringUtils.SameText(item.GetState_SheetName().GetState_CalculatedValueString(), designator))
                {
                    result = item;
                }
            }
            return result;
        }
    }
}
