using ConstraintsManager.Contracts.DataModels.Scopes;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Repository.Parts;

/// <summary>
/// A class scope's identity on the board: the unique id of the board's object class of that
/// name (ignoring case) whose members are of the scope's kind; null where the board holds none.
/// </summary>
public partial class PcbScopesRepository
{
    public override string GetClassScopeIdentityByName(ScopeType scopeType, string className)
    {
        var memberKind = GetClassMemberKind(scopeType);
        if (memberKind is null || dataProvider.GetSourceBoard() is not IPCB_Board board)
        {
            return null;
        }

        return board.GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eClassObject))
            .OfType<IPCB_ObjectClass>()
            .FirstOrDefault(objectClass => objectClass.GetState_MemberKind() == memberKind.Value
                && string.Equals(objectClass.GetState_Name(), className, StringComparison.OrdinalIgnoreCase))
            ?.GetState_UniqueId();
    }

    private static TClassMemberKind? GetClassMemberKind(ScopeType scopeType) => scopeType switch
    {
        ScopeType.Net or ScopeType.NetClass => TClassMemberKind.eClassMemberKind_Net,
        ScopeType.DiffPair or ScopeType.DifferentialPair or ScopeType.DiffPairClass => TClassMemberKind.eClassMemberKind_DifferentialPair,
        ScopeType.xNet or ScopeType.XNet => TClassMemberKind.eClassMemberKind_xNet,
        ScopeType.xSignal => TClassMemberKind.eClassMemberKind_XSignal,
        _ => null
    };
}
