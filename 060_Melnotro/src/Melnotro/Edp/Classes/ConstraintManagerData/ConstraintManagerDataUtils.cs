/*
 * Rebuilds a constraint-manager record from its tagged string by reading the type tag first; only
 * XNetDiffPair is handled, and any other tag gives null.
 */
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using RT_Workspace;

namespace Melnotro.Edp.Classes.ConstraintManagerData;

public static class ConstraintManagerDataUtils
{
    public static IConstraintManagerData? DeserializeConstraintManagerData(IDocument ownerDocument, string serializedData)
    {
        ConstraintManagerDataType typeFromSerializedData = ConstraintManagerBaseData.GetTypeFromSerializedData(serializedData);
        if (typeFromSerializedData != ConstraintManagerDataType.Unknown && typeFromSerializedData == ConstraintManagerDataType.XNetDiffPair)
        {
            ConstraintManagerxNetDiffPairData constraintManagerxNetDiffPairData = new ConstraintManagerxNetDiffPairData(ownerDocument);
            // The instance is returned whatever DeserializeFromString reports, so after a rejected
            // payload its fields hold empty defaults or the values assigned before the check.
            constraintManagerxNetDiffPairData.DeserializeFromString(serializedData);
            return constraintManagerxNetDiffPairData;
        }
        return null;
    }
}
