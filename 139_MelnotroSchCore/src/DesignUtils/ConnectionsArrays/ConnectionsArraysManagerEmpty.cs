namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays
{
    using Melnotro.Sch.Base.Geometry;
    using Melnotro.Sch.Core.Design;
    using Melnotro.Sch.Core.Editor;
    using Melnotro.Sch.Layer2Base.Design;
    
    public class ConnectionsArraysManagerEmpty : IConnectionsArraysManager
    {
        public void InitChangingProcess()
        {
            
        }
        
        public void AddConnectionsFromConnectionJunctions(Connection connection)
        {
            
        }
        
        public void AddOrUpdateConnectionsFromTheMiddleOfConnectionSegment(Connection connection,
            Layer2Id segmentJunction1Id, Layer2Id segmentJunction2Id, Point location, Layer2Id associatedObjectId)
        {
            
        }
        
        public void AddConnectionFromPinBase(PinBase pinBase)
        {
            
        }
        
        public void RestoreConnectionFromPinBase(PinBase pinBase)
        {
            
        }
        
        public void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId)
        {
            
        }
        
        public void RemoveUpdateOrRestoreConnectionsByAssociatedObjectId(Layer2Id associatedObjectId)
        {
            
        }
        
        /// <summary>
        /// With nothing recorded, no sheet connection arrays are updated and no objects are
        /// redrawn.
        /// </summary>
        public void FinishChangingProcess(CommandExecutor executor = null)
        {
            
        }

        public void PopulateChangesExternally(bool delayedPopulation)
        {
            
        }
        
        public void ClearArrays()
        {
            
        }
    }
}
