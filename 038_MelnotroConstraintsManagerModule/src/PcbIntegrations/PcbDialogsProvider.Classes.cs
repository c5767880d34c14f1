using Melnotro.ConstraintsManager.Abstractions.DataModel;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbDialogsProvider
    {
        /// <summary>
        /// The board's object class of the name (ignoring case) whose members are of the kind the
        /// class type stands for; null when the board holds none or the type has no member kind.
        /// </summary>
        private IPCB_ObjectClass GetClassByNameAndType(string className, ScopeGroupType classType)
        {
            var memberKind = GetClassMemberByScopeGroupType(classType);
            var pcbBoard = Board4 as IPCB_Board;
            if (memberKind == null || pcbBoard == null)
            {
                return null;
            }

            var iterator = pcbBoard.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(TObjectId.eClassObject));
                iterator.AddFilter_Method(TIterationMethod.eProcessAll);
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive is IPCB_ObjectClass objectClass
                        && objectClass.GetState_MemberKind() == memberKind.Value
                        && string.Equals(objectClass.GetState_Name(), className, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return objectClass;
                    }
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref iterator);
            }

            return null;
        }
    }
}
