/*
 * Edits sheet symbols. After the base class applies the working copy to the global symbol, it
 * strips the global symbol's sheet entries. The entries are first gathered into a separate
 * SafeInterfaceList. Each item that is an IBasicContainer is then removed from the symbol. Items
 * of other types are left in place.
 */
using System.Windows.Forms;
using Melnotro.Dxp.Interfaces.Dxp.StringParameterMaps;
using Melnotro.Edp.Classes.Guids;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DataModel;
using Melnotro.Sch.DataModel.DataModel.Graphical;
using Melnotro.Sch.DataModel.DataModel.LibraryDocument;
using Melnotro.Sch.DataModel.DataModel.Objects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Gui.Forms.ObjectInspector.Wizards;
using Melnotro.Sch.Gui.Forms.ObjectInspector.WizardsEx.GuiForWizards.SheetEntryWizard;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Gui.Forms.Dialogs;
using Melnotro.Sch.DataModel.Templates.DocumentTemplate;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Dxp.Classes.Utilities;
using Melnotro.Dxp.Classes;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorSheetSymbol : EditorRectangularEntrycontainer
    {
        protected override void ApplyWorkingCopyToGlobalObject(IGraphicalObject workingCopy, IGraphicalObject globalObject)
        {
            base.ApplyWorkingCopyToGlobalObject(workingCopy, globalObject);
            ISchSheetSymbol schSheetSymbol = globalObject as ISchSheetSymbol;
            // A global object that is not a sheet symbol gets only the base copy and keeps its
            // contents.
            if (schSheetSymbol == null)
            {
                return;
            }
            // Removal walks this separate list rather than the symbol's own entry collection.
            Melnotro.Edp.Classes.Utils.SafeInterfaceList safeInterfaceList = new Melnotro.Edp.Classes.Utils.SafeInterfaceList();
            schSheetSymbol.GetState_AllSheetEntrys(safeInterfaceList);
            int i = 0;
            // The count is read once before the loop. Removing entries from the symbol does not
            // change the length of this list.
            for (int count = safeInterfaceList.GetCount_ISafeInterfaceList(); i < count; i++)
            {
                IBasicContainer basicContainer = safeInterfaceList.Get_ISafeInterfaceList(i) as IBasicContainer;
                if (basicContainer != null)
                {
                    schSheetSymbol.RemoveContainedObject(basicContainer);
                }
            }
        }
    }
}
