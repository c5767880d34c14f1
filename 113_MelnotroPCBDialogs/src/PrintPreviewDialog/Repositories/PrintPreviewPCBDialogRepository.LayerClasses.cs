using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Repositories
{
    /// <summary>
    /// The board's layer classes (its object classes of layers), read once when the repository is
    /// made; a page may print a class as one of its layers.
    /// </summary>
    public sealed partial class PrintPreviewPCBDialogRepository
    {
        private void FillAvailableLayersClassesIfRequired()
        {
            if (layerClasses != null)
                return;
            layerClasses = new HashSet<string>();
            if (board == null)
                return;
            var iterator = board.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eClassObject));
                iterator.AddFilter_AllLayers();
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive is IPCB_ObjectClass objectClass && objectClass.GetState_MemberKind() == TClassMemberKind.eClassMemberKind_Layer)
                        layerClasses.Add(objectClass.GetState_Name());
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iterator);
            }
        }
    }
}
