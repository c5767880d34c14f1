/*
 * Wraps one clearance constraint-set view model for the host. At construction it builds one
 * ClearanceByLayerAdapter per layer entry and stores a board-validity flag computed by its
 * creator. Name is read live from the view model, but the layer list and the flag are fixed once
 * built.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.UI.ViewModels.Clearances;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    public class ClearanceConstraintSetAdapter : IClearanceConstraintSetEntity
    {
        private readonly ClearanceConstraintSetViewModel constraintSet;
        private readonly bool isValidForCurrentBoard;
        private readonly List<IClearanceByLayerEntity> clearancesByLayers = new List<IClearanceByLayerEntity>();

        public ClearanceConstraintSetAdapter(ClearanceConstraintSetViewModel constraintSet, bool isValidForCurrentBoard)
        {
            this.constraintSet = constraintSet;
            this.isValidForCurrentBoard = isValidForCurrentBoard;
            this.Initialize();
        }

        private void Initialize()
        {
            foreach (var data in constraintSet.GetClearanceByLayer())
            {
                // The cast throws InvalidCastException if a layer's value is not an electrical
                // IClearanceData.
                var layer = new ClearanceByLayerAdapter(data.Key, (ConstraintsManager.Contracts.DataModels.Rules.Electrical.IClearanceData)data.Value);
                this.clearancesByLayers.Add(layer);
            }
        }

        public bool IsValidForCurrentBoard()
        {
            return this.isValidForCurrentBoard;
        }

        public string GetName()
        {
            return this.constraintSet.Name;
        }

        public ConstraintSetType GetSetType()
        {
            // Always User, whatever the wrapped set is.
            return ConstraintSetType.User;
        }

        public int GetClearanceByLayerCount()
        {
            return this.clearancesByLayers.Count;
        }

        public IClearanceByLayerEntity GetClearanceByLayer(int index)
        {
            // index must be between 0 and GetClearanceByLayerCount() - 1; otherwise the list
            // throws ArgumentOutOfRangeException.
            return this.clearancesByLayers[index];
        }

        /// <summary>
        /// Lets ClearanceAdapter.RemoveConstraintSet reach the wrapped view model and its
        /// ConstraintSet.
        /// </summary>
        public ClearanceConstraintSetViewModel GetSourceObject()
        {
            return this.constraintSet;
        }
    }
}
