/*
 * Presents a HashedObject as WS_Interfaces.IHashedObject, turning each interface method into a
 * read of the matching property or a call on the wrapped object. Contained objects are read by
 * index, with ContainedObjectCount giving their number, and each child is converted back to the
 * interface type. HashedPCBObjectAdapter and HashedSchObjectAdapter build on this class.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    internal class HashedObjectAdapter : Melnotro.WorkspaceManager.DataModel.ConnectiveAdapter, WS_Interfaces.IHashedObject {
        
        public HashedObjectAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        /// <summary>
        /// Private, so subclasses cannot see it; each one declares its own property typed to its
        /// more specific class.
        /// </summary>
        private HashedObject AdaptedObject {
            get {
                return this.GetAdaptedObject<HashedObject>();
            }
        }
        
        public rt_basic.TRect BoundingRectangle() {
            return this.AdaptedObject.BoundingRectangle;
        }
        
        public int ContainedObjectCount() {
            return this.AdaptedObject.ContainedObjectCount;
        }
        
        public WS_Interfaces.IHashedObject ContainedObjects(int argIndex) {
            WS_Interfaces.IHashedObject result;
            // Uses the wrapped object's singular ContainedObject method and converts its result
            // through ObjectSupports; the returned value is whatever that call writes to result.
            BasicUtils.ObjectSupports<WS_Interfaces.IHashedObject>(this.AdaptedObject.ContainedObject(argIndex), out result);
            return result;
        }
        
        public string Description() {
            return this.AdaptedObject.Description;
        }
        
        public int Hash_Total() {
            return this.AdaptedObject.Hash_Total;
        }
        
        public string Identifier() {
            return this.AdaptedObject.Identifier;
        }
        
        public int Kind() {
            return this.AdaptedObject.Kind;
        }
        
        public void UpdateAllHashCodes(object argObject) {
            // The argument is passed on as an untyped object, with no conversion on the adapter
            // side.
            this.AdaptedObject.UpdateAllHashCodes(argObject);
        }
    }
}
