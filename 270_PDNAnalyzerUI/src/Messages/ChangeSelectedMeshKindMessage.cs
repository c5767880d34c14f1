/*
 * Carries the sender and a MeshKind value, which is set at construction and read-only afterwards.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class ChangeSelectedMeshKindMessage : MessageBase
{
    public MeshKind Value { get; }

    public ChangeSelectedMeshKindMessage(object sender, MeshKind value) : base(sender)
    {
        Value = value;
    }
}
