/*
 * Contract for writing a whole constraint document or a single constraint set to a stream and
 * reading it back. Document and clearance set writes accept any Stream. Physical, electrical nets,
 * electrical diff pairs and advanced sets require a MemoryStream to write, yet every read takes a
 * plain Stream. The set readers carry distinct names because C# cannot overload methods on return
 * type alone.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using System.IO;

namespace ConstraintsManager.Contracts.Serialization
{
    public interface IDocumentSerializer
    {
        void Serialize(Stream stream, IConstraintDocument document);

        IConstraintDocument Deserialize(Stream stream);

        void Serialize(Stream stream, IClearanceConstraintSetData constraintSet);

        IClearanceConstraintSetData DeserializeClearanceConstraintSet(Stream stream);

        void Serialize(MemoryStream stream, IPhysicalConstraintSetData constraintSet);

        IPhysicalConstraintSetData DeserializePhysicalConstraintSet(Stream stream);

        void Serialize(MemoryStream stream, IElectricalNetsConstraintSetData constraintSet);

        IElectricalNetsConstraintSetData DeserializeElectricalNetsConstraintSet(Stream stream);

        void Serialize(MemoryStream stream, IElectricalDiffPairsConstraintSetData constraintSet);

        IElectricalDiffPairsConstraintSetData DeserializeElectricalDiffPairsConstraintSet(Stream stream);

        void Serialize(MemoryStream stream, IAdvancedConstraintSetData constraintSet);

        IAdvancedConstraintSetData DeserializeAdvancedConstraintSet(Stream stream);
    }
}
