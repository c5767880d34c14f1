/*
 * Records model changes for a part, grouped by model kind and keyed by model name, plus at most
 * one current change per kind. fKinds maps each kind to its own sorted list of name to
 * ModelChange, so every lookup goes kind first, then name. fCurrents is a separate flat list keyed
 * only by kind. Callers walk the data with KindsCount/Kinds, then ChangesCount/Changes for each
 * kind, and call Clear to drop everything.
 */
using Melnotro.DotNetSupport;
using Melnotro.Dxp.Interfaces;
using Melnotro.WorkspaceManager.Core;
using WS_Interfaces;


namespace Melnotro.WorkspaceManager.DataModel {
    /// <summary>
    ///        TModelChanges
    /// </summary>
    class ModelChanges : AbstractObject {
        /// <summary>
        /// Each entry's object is a nested TStringList of ModelChange objects, created on demand by
        /// GetListForKind.
        /// </summary>
        private DXP.TStringList fKinds;
        /// <summary>
        /// Keyed by kind; holds a single CurrentModelChange per kind.
        /// </summary>
        private DXP.TStringList fCurrents;
        private Part part;  // backlink

        public ModelChanges(Part aPart) : base(null) {
            fKinds = new DXP.TStringList();
            fKinds.Sorted = true;
            fKinds.Duplicates = DXP.Types.TDuplicates.dupIgnore;

            fCurrents = new DXP.TStringList();
            fCurrents.Sorted = true;
            fCurrents.Duplicates = DXP.Types.TDuplicates.dupIgnore;

            part = aPart;
        }


        protected override IAdapter DoCreateAdapter() {
            return new ModelChangesAdapter(this);
        }


        public void Clear() {
            fKinds.Clear();
            fCurrents.Clear();
        }


        public void AddChange(ComponentImplementation origModel, ComponentImplementation newModel, string origDescr, string newDescr, bool enabled) {
            string name, type;

            // The key comes from the original model when there is one, otherwise from the new
            // model; with neither there is nothing to key on, so the call does nothing.
            if (origModel != null) {
                name = origModel.ModelName;
                type = origModel.ModelType;
            } else if (newModel != null) {
                name = newModel.ModelName;
                type = newModel.ModelType;
            } else {
                return;
            }

            ModelChange aChange = ChangeForName(type, name);

            // The first change recorded for a kind and name wins; later calls with the same pair
            // are ignored, not merged.
            if (aChange != null) {
                return;
            }

            aChange = new ModelChange(origModel, origDescr, newModel, newDescr, name, enabled);
            // The kind's list is created on first use, so Kinds() lists a kind only after
            // something was added under it.
            GetListForKind(type).AddObject(name, aChange);
        }


        public void AddCurrentChange(string origName, string newName, string modelType, ComponentImplementation newModel, bool enabled) {
            CurrentModelChange aChange = CurrentChange(modelType);

            // Only one current change per model type is kept; the first one added stays.
            if (aChange != null) {
                return;
            }

            // Called for its side effect: the kind is registered in fKinds, so Kinds() includes it
            // even if no ModelChange exists and ChangesCount returns 0 for it.
            GetListForKind(modelType);
            aChange = new CurrentModelChange(origName, newName, modelType, newModel, enabled);
            fCurrents.AddObject(modelType, aChange);
        }


        public ModelChange ChangeForName(string aKind, string name) {
            DXP.TStringList lst = FindListForKind(aKind);

            if (lst == null) {
                return null;
            }

            // Per-kind lists are case-insensitive, so "R1" and "r1" find the same entry.
            int i = lst.IndexOf(name);

            if (i >= 0) {
                return (ModelChange)lst.Objects[i];
            }

            return null;
        }


        public CurrentModelChange CurrentChange(string aKind) {
            int i = fCurrents.IndexOf(aKind);

            if (i >= 0) {
                return (CurrentModelChange)fCurrents.Objects[i];
            }

            return null;
        }


        public int ChangesCount(string aKind) {
            DXP.TStringList lst = FindListForKind(aKind);

            if (lst != null) {
                return lst.Count;
            }

            return 0;
        }


        /// <summary>
        /// The index follows the list's sorted name order, from 0 to ChangesCount(aKind) - 1; an
        /// unknown kind gives null.
        /// </summary>
        public ModelChange Changes(string aKind, int index) {
            DXP.TStringList lst = FindListForKind(aKind);

            if (lst != null) {
                return (ModelChange)lst.Objects[index];
            }

            return null;
        }


        public int KindsCount() {
            return fKinds.Count;
        }


        public string Kinds(int index) {
            // E.g. 'PCB 3D Model', 'PCBLIB', 'COMPONENT_LINK'
            return fKinds[index];
        }


        // Searches fKinds for specific kind/type e.g. 'PCB 3D Model', 'PCBLIB', 'COMPONENT_LINK'
        private DXP.TStringList FindListForKind(string aKind) {
            int i = fKinds.IndexOf(aKind);

            if (i >= 0) {
                return (DXP.TStringList)fKinds.Objects[i];
            }

            return null;
        }

        /// <summary>
        /// Using FindListForKind(), returns the TStringList for aKind; if there is none, adds a new sorted,
        /// case-insensitive list that ignores duplicates under aKind and returns it.
        /// </summary>
        private DXP.TStringList GetListForKind(string aKind) {
            DXP.TStringList result = this.FindListForKind(aKind);
            if (result == null) {
                result = new DXP.TStringList();
                result.Sorted = true;
                result.Duplicates = DXP.Types.TDuplicates.dupIgnore;
                result.CaseSensitive = false;
                // fKinds is sorted, so Kinds(index) enumerates kinds alphabetically regardless of
                // the order they were added in.
                fKinds.AddObject(aKind, result);
            }

            return result;
        }
    }
}
