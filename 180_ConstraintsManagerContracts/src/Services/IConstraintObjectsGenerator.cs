/*
 * Generator contract for xNets and pin pairs, fed by a function set through SetDataSourceProvider
 * that returns the source object. GenerateXNets starts from a string of source net names.
 * GenerateAllPossiblePinPairs maps each node to a set of nodes, while GeneratePinPairs returns pin
 * pair objects.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.PinPairs;
using ConstraintsManager.Contracts.DataModels.XNets;
using System;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Services
{
    public interface IConstraintObjectsGenerator
    {
        void SetDataSourceProvider(Func<object> dataSourceProvider);

        IEnumerable<IConstraintXNetData> GenerateXNets(string srcNetsNamesStr);

        Dictionary<IConstraintNodeData, HashSet<IConstraintNodeData>> GenerateAllPossiblePinPairs(IEnumerable<IConstraintNodeData> nodes);

        IEnumerable<IConstraintPinPairData> GeneratePinPairs(IEnumerable<IConstraintNodeData> nodes);
    }
}
