/*
 * Records one object that carries the same parameter with two different types. The constructor
 * registers the owning connective and both parameters, in that order, and places the violation at
 * the connective. The message names the connective and maps each parameter's Kind through
 * Consts.cParameterKindStrings.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_SameParameterWithDifferentTypes : Violation {
    /// <summary>
    /// These are get-only auto properties, so they can be assigned only in the constructor.
    /// </summary>
    public Connective Connective { get; }
    public Parameter Parameter1 { get; }
    public Parameter Parameter2 { get; }
//---------------------------------------------------------------------------
public Violation_SameParameterWithDifferentTypes (Connective aDocument, Connective aConnective, Parameter aParameter1, Parameter aParameter2)
        : base(aDocument, RT_Workspace.TErrorKind.ekSameParameterWithDifferentTypes)
{
    Connective = aConnective;
    Parameter1 = aParameter1;
    Parameter2 = aParameter2;

    AddRelatedObject(Connective);
    AddRelatedObject(Parameter1);
    AddRelatedObject(Parameter2);
    this.Location = this.Connective.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // Each Kind is used directly as an index into cParameterKindStrings, so it must lie within
    // that table. Parameter1's label comes before Parameter2's.
    return $"Same parameter contains different types {this.Connective.GetState_TreeDescriptorString()} {Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cParameterKindStrings[Parameter1.Kind]} and {Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cParameterKindStrings[Parameter2.Kind]}";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
