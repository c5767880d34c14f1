/*
 * Rule export contract. ExportFrom takes a document and source data typed as object. Each of the
 * five constraint set kinds (clearance, physical, electrical nets, electrical diff pairs and
 * advanced) has a matching pair of methods that turns the set into a string and parses a string
 * back into a set. The same five kinds appear in the stream methods of IDocumentSerializer.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;

namespace ConstraintsManager.Contracts.Services
{
    public interface IRuleExporterService
    {
        void ExportFrom(IConstraintDocument document, object sourceData);

        string GetClearanceConstraintSetAsString(IClearanceConstraintSetData constraintSet);

        IClearanceConstraintSetData GetClearanceConstraintSetFromString(string text);

        string GetPhysicalConstraintSetAsString(IPhysicalConstraintSetData constraintSet);

        IPhysicalConstraintSetData GetPhysicalConstraintSetFromString(string text);

        string GetElectricalNetsConstraintSetAsString(IElectricalNetsConstraintSetData constraintSet);

        IElectricalNetsConstraintSetData GetElectricalNetsConstraintSetFromString(string text);

        string GetElectricalDiffPairsConstraintSetAsString(IElectricalDiffPairsConstraintSetData constraintSet);

        IElectricalDiffPairsConstraintSetData GetElectricalDiffPairsConstraintSetFromString(string text);

        string GetAdvancedConstraintSetAsString(IAdvancedConstraintSetData constraintSet);

        IAdvancedConstraintSetData GetAdvancedConstraintSetFromString(string text);
    }
}
