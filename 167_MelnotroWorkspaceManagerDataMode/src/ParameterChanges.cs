/*
 * Records planned edits to an object's parameters. Each ParameterChange pairs the original name,
 * value and existence read from the connective with the requested new ones, and Enabled chooses
 * which side counts. ParameterChanges keeps one change per original name in a dictionary and gives
 * indexed access through an array snapshot rebuilt after the dictionary changes.
 */
using System.Collections.Generic;
using System.Linq;
using WS_Interfaces;
using WS_DocumentWorkspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ParameterChange : AbstractObject
    {
        public ParameterChange(Connective aDocument) : base(aDocument)
        {
            this.Parameter = null;
            OrigName = string.Empty;
            OrigExists = false;
            OrigValue = string.Empty;
            IsSystem = false;
            NewName = string.Empty;
            NewExists = false;
            NewValue = string.Empty;
            Enabled = true;
            VisibleOnAdd = false;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ParameterChangeAdapter(this);
        }

        public Parameter Parameter { get; set; }
        public string OrigName { get; set; }
        public bool OrigExists { get; set; }
        public string OrigValue { get; set; }
        public bool IsSystem { get; set; }
        public string NewName { get; set; }
        public bool NewExists { get; set; }
        public string NewValue { get; set; }
        public bool VisibleOnAdd { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// Gives effective existence. With OrigExists false, NewExists true and Enabled true, this
        /// is true and IsAdd is true. With Enabled false, it is false, IsAdd is false and
        /// IsDisabledAdd is true.
        /// </summary>
        public bool Exists()
        {
            if (!Enabled)
            {
                return OrigExists;
            }
            return NewExists;
        }

        public bool IsAdd()
        {
            return (Exists() && !OrigExists);
        }

        public bool IsRemove()
        {
            return (!Exists() && OrigExists);
        }

        /// <summary>
        /// Value changes and renames count only while the change is enabled and only for a
        /// parameter that existed originally.
        /// </summary>
        public bool IsValueChange()
        {
            return (Enabled && !string.Equals(OrigValue, NewValue) && OrigExists);
        }

        public bool IsRename()
        {
            return (Enabled && !string.Equals(OrigName, NewName) && OrigExists);
        }

        public bool IsDisabledAdd()
        {
            return (!Enabled && !OrigExists && NewExists);
        }

        public bool IsDisabledRemove()
        {
            return (!Enabled && OrigExists && !NewExists);
        }

        /// <summary>
        /// Unlike the other disabled checks, this one ignores existence and compares values only.
        /// </summary>
        public bool IsDisabledValueChange()
        {
            return (!Enabled && !string.Equals(OrigValue, NewValue));
        }

        /// <summary>
        /// Ignores Enabled and IsSystem. A recorded change that alters no name, value or existence
        /// counts as null and is left out of NonNullChangesCount.
        /// </summary>
        public bool IsNull()
        {
            return (string.Equals(OrigName, NewName) && string.Equals(OrigValue, NewValue) &&
                    (OrigExists == NewExists));
        }

        /// <summary>
        /// Resets only the new existence and value; NewName keeps whatever was set, so IsRename can
        /// still be true after a revert.
        /// </summary>
        public void Revert()
        {
            NewExists = OrigExists;
            NewValue = OrigValue;
        }


        public string Value()
        {
            if (!Enabled)
            {
                return OrigValue;
            }
            return NewValue;
        }
    }
    
    
    internal class ParameterChanges : AbstractObject
    {
        private Dictionary<string, ParameterChange> fList;
        private KeyValuePair<string, ParameterChange>[] fListCache;
        private Connective fConnective;

        public ParameterChanges(Connective aConnective) : base(GetDocument(aConnective))
        {
            fList = new Dictionary<string, ParameterChange>();
            fListCache = null;
            fConnective = aConnective;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ParameterChangesAdapter(this);
        }

        /// <summary>
        /// The base object gets the owning document: the connective itself when it is a
        /// SourceDocument, otherwise its OwnerDocument, and null for a null connective.
        /// </summary>
        private static Connective GetDocument(Connective aConnective)
        {
            if (aConnective == null)
            {
                return null;
            }
            if (aConnective is SourceDocument)
            {
                return aConnective;
            }
            return aConnective.OwnerDocument;
        }

        public void Clear()
        {
            fList.Clear();
            fListCache = null;
        }

        public void AddChange(string origName, string newName, string newValue, bool newExists, bool enabled, bool visibleOnAdd = false)
        {
            // The first change for an original name wins, and later calls with that name return
            // without altering it. origName must not be null, since Dictionary lookups throw
            // ArgumentNullException for a null key.
            ParameterChange change = ChangeForOrigName(origName);
            if (change != null)
            {
                return;
            }

            change = new ParameterChange(null) {OrigName = origName};

            // The original side is read from the connective at call time. A missing parameter
            // gives OrigExists false, an empty OrigValue and IsSystem false.
            Parameter parameter = fConnective.GetParameterByName(origName);
            change.OrigExists = parameter != null;
            if (parameter != null)
            {
                change.OrigValue = parameter.Value;
            }
            else
            {
                change.OrigValue = string.Empty;
            }
            change.NewName = newName;
            change.NewValue = newValue;
            change.NewExists = newExists;
            change.Enabled = enabled;
            change.IsSystem = (parameter != null && parameter.IsSystemParameter());
            change.Parameter = parameter;
            change.VisibleOnAdd = visibleOnAdd;

            fList[origName] = change;
            // Dropping the snapshot makes the next Changes call rebuild it so that it includes
            // this entry.
            fListCache = null;
        }
        
        public ParameterChange ChangeForOrigName(string origName)
        {
            if (fList.TryGetValue(origName, out var change))
            {
                return change;
            }
            return null;
        }
        
        public int ChangesCount()
        {
            return fList.Keys.Count;
        }

        /// <summary>
        /// Indices follow the dictionary's enumeration order when the snapshot is built; an index
        /// outside 0 to ChangesCount() - 1 throws IndexOutOfRangeException.
        /// </summary>
        public ParameterChange Changes(int index)
        {
            if (fListCache == null)
            {
                fListCache = fList.ToArray();
            }
            return fListCache[index].Value;
        }

        
        public int NonNullChangesCount()
        {
            int count = 0;
            foreach (var item in fList)
            {
                if (!item.Value.IsNull())
                {
                    count++;
                }
            }
            return count;
        }
    }
}
