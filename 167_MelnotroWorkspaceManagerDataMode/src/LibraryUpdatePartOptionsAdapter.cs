/*
 * Exposes a LibraryUpdatePartOptions object as RT_Workspace.ILibraryUpdatePartOptions, with a Get
 * and a Set method for each option that forward to the matching property. Boolean flags move
 * across unchanged, while strings are routed through DXP.StringUtils.Unnull on the way in. The
 * device sheet and the library part are converted between interface and class in each direction.
 * SetState_Default hands the reset to the wrapped object. Like the model-change adapters, it
 * derives from BaseAdapter rather than ConnectiveAdapter.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    
    
    internal class LibraryUpdatePartOptionsAdapter : Melnotro.WorkspaceManager.DataModel.BaseAdapter, RT_Workspace.ILibraryUpdatePartOptions {
        
        public LibraryUpdatePartOptionsAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private LibraryUpdatePartOptions AdaptedObject {
            get {
                // Re-fetched through GetAdaptedObject for every option read or write below.
                return this.GetAdaptedObject<LibraryUpdatePartOptions>();
            }
        }
        
        public bool GetCreatedModelChanges() {
            return this.AdaptedObject.CreatedModelChanges;
        }
        
        public bool GetCreatedParamChanges() {
            return this.AdaptedObject.CreatedParamChanges;
        }
        
        public RT_Workspace.ISheetSymbol GetDeviceSheet() {
            RT_Workspace.ISheetSymbol result;
            // The stored sheet symbol is converted to ISheetSymbol through ObjectSupports. The
            // getter has no null branch of its own and leaves an empty value to that call.
            BasicUtils.ObjectSupports<RT_Workspace.ISheetSymbol>(this.AdaptedObject.DeviceSheet, out result);
            return result;
        }
        
        public bool GetDoGraphics() {
            return this.AdaptedObject.DoGraphics;
        }
        
        public bool GetDoModels() {
            return this.AdaptedObject.DoModels;
        }
        
        public bool GetDoParameters() {
            return this.AdaptedObject.DoParameters;
        }
        
        public bool GetDoUpdate() {
            return this.AdaptedObject.DoUpdate;
        }
        
        public bool GetFullReplace() {
            return this.AdaptedObject.FullReplace;
        }
        
        public RT_Workspace.IPart GetLibraryPart() {
            RT_Workspace.IPart result;
            // Same conversion as GetDeviceSheet, yielding the IPart interface for the stored
            // library part.
            BasicUtils.ObjectSupports<RT_Workspace.IPart>(this.AdaptedObject.LibraryPart, out result);
            return result;
        }
        
        public string GetNewDesignItemID() {
            // The string getters return the stored value as is; only the setters apply Unnull.
            return this.AdaptedObject.NewDesignItemID;
        }
        
        public string GetNewFootprint() {
            return this.AdaptedObject.NewFootprint;
        }
        
        public string GetNewLibFullIdentifier() {
            return this.AdaptedObject.NewLibFullIdentifier;
        }
        
        public string GetNewLifeCycleState() {
            return this.AdaptedObject.NewLifeCycleState;
        }
        
        public string GetNewSymbolLibraryPath() {
            return this.AdaptedObject.NewSymbolLibraryPath;
        }
        
        public string GetNewSymbolReference() {
            return this.AdaptedObject.NewSymbolReference;
        }
        
        public bool GetPreserveParameterLocations() {
            return this.AdaptedObject.PreserveParameterLocations;
        }
        
        public bool GetPreserveParameterVisibility() {
            return this.AdaptedObject.PreserveParameterVisibility;
        }
        
        public bool GetUpdateDesignatorLock() {
            return this.AdaptedObject.UpdateDesignatorLock;
        }
        
        public bool GetUpdatePartIDLock() {
            return this.AdaptedObject.UpdatePartIDLock;
        }
        
        public void SetCreatedModelChanges(bool argValue) {
            // The setters mirror the getters one to one, each assigning the property its getter
            // reads.
            this.AdaptedObject.CreatedModelChanges = argValue;
        }
        
        public void SetCreatedParamChanges(bool argValue) {
            this.AdaptedObject.CreatedParamChanges = argValue;
        }
        
        public void SetDeviceSheet(RT_Workspace.ISheetSymbol argValue) {
            // A null sheet symbol is assigned directly as null. Any other value is cast to
            // IDMObject, which throws InvalidCastException if it does not implement that
            // interface, and ToClass<SheetSymbol> recovers the underlying class before the
            // assignment.
            this.AdaptedObject.DeviceSheet = ((SheetSymbol)(((argValue != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<SheetSymbol>(((RT_Workspace.IDMObject)(argValue))) : null)));
        }
        
        public void SetDoGraphics(bool argValue) {
            this.AdaptedObject.DoGraphics = argValue;
        }
        
        public void SetDoModels(bool argValue) {
            this.AdaptedObject.DoModels = argValue;
        }
        
        public void SetDoParameters(bool argValue) {
            this.AdaptedObject.DoParameters = argValue;
        }
        
        public void SetDoUpdate(bool argValue) {
            this.AdaptedObject.DoUpdate = argValue;
        }
        
        public void SetFullReplace(bool argValue) {
            this.AdaptedObject.FullReplace = argValue;
        }
        
        public void SetLibraryPart(RT_Workspace.IPart argValue) {
            // Same round trip as SetDeviceSheet, recovering a Part from the IPart interface; null
            // again skips ToClass.
            this.AdaptedObject.LibraryPart = ((Part)(((argValue != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<Part>(((RT_Workspace.IDMObject)(argValue))) : null)));
        }
        
        public void SetNewDesignItemID(string argValue) {
            // Every string setter passes its argument through Unnull before storing it, so the
            // property receives Unnull's output, never the raw argument.
            this.AdaptedObject.NewDesignItemID = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewFootprint(string argValue) {
            this.AdaptedObject.NewFootprint = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewLibFullIdentifier(string argValue) {
            this.AdaptedObject.NewLibFullIdentifier = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewLifeCycleState(string argValue) {
            this.AdaptedObject.NewLifeCycleState = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewSymbolLibraryPath(string argValue) {
            this.AdaptedObject.NewSymbolLibraryPath = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewSymbolReference(string argValue) {
            this.AdaptedObject.NewSymbolReference = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetPreserveParameterLocations(bool argValue) {
            this.AdaptedObject.PreserveParameterLocations = argValue;
        }
        
        public void SetPreserveParameterVisibility(bool argValue) {
            this.AdaptedObject.PreserveParameterVisibility = argValue;
        }
        
        public void SetState_Default() {
            // Resetting is delegated entirely to the wrapped object, which decides which options
            // change; the adapter touches none of them itself.
            this.AdaptedObject.SetState_Default();
        }
        
        public void SetUpdateDesignatorLock(bool argValue) {
            this.AdaptedObject.UpdateDesignatorLock = argValue;
        }
        
        public void SetUpdatePartIDLock(bool argValue) {
            this.AdaptedObject.UpdatePartIDLock = argValue;
        }
    }
}
