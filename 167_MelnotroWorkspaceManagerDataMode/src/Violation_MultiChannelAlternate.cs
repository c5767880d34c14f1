/*
 * Reports alternate items found for a multi-channel component within a variant. Construction is
 * handed entirely to Violation_VariantIntegrity, which receives the document, the component and
 * the variant description. This class adds only the error kind, through the GetErrorKind override,
 * and its own message.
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
internal class Violation_MultiChannelAlternate : Violation_VariantIntegrity
{
//---------------------------------------------------------------------------
public Violation_MultiChannelAlternate (Connective aDocument, FullComponent aComponent, string aVariantDescription)
        : base(aDocument, aComponent, aVariantDescription)
{
}
//---------------------------------------------------------------------------
protected override RT_Workspace.TErrorKind GetErrorKind()
{
    return RT_Workspace.TErrorKind.eError_MultiChannelAlternate;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // Component and VariantDescription come from the base class. Both are quoted inside the
    // message, which then ends with a fixed sentence of advice.
    return $"There are alternate items for multi-channel item \"{this.Component.GetState_TreeDescriptorString()}\" in variant \"{this.VariantDescription}\". " +
        "Please, check your variant configuration. Alternate parts aren't fully supported in multi-channel designs and can lead to inconsistent data";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
