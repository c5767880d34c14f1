/*
 * Keeps a sorted index of a schematic library's components, keyed by library reference. Callers
 * can select, add and delete components by name or index, and each selection is copied into the
 * library's current component. The constructors wrap an open document, open a library file or
 * create a new library. Each then calls Create, which stores the document, casts it to a library
 * and fills the index. TSchComponentEx wraps one component to collect its child primitives of
 * chosen kinds and read its designator and comment.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common.Utils;
using DXP;
using SCH;

namespace Melnotro.Importers.Dratatia;

public static class SchLibManager
{
    /// <summary>
    /// Thin wrapper around one schematic component.
    /// </summary>
    public class TSchComponentEx
    {
        private Rt_Schematic.ISch_Component fSchComponent;

        public Rt_Schematic.ISch_Component SchComp => fSchComponent;

        public TSchComponentEx(Rt_Schematic.ISch_Component aSchComponent)
        {
            fSchComponent = aSchComponent;
        }

        /// <summary>
        /// Appends to aList each child the component's iterator returns whose object id is in
        /// aObjectSet. The list is not cleared first.
        /// </summary>
        public void GetPrimitivesForCurrentModeAndPart(List<Rt_Schematic.ISch_BasicContainer> aList, Rt_Schematic.TObjectSet aObjectSet)
        {
            Rt_Schematic.ISch_Component fSchComponent = this.fSchComponent;
            if (fSchComponent != null)
            {
                Rt_Schematic.ISch_Iterator iSch_Iterator = fSchComponent.SchIterator_Create();
                try
                {
                    Rt_Schematic.ISch_BasicContainer iSch_BasicContainer = iSch_Iterator.FirstSchObject();
                    while (iSch_BasicContainer != null)
                    {
                        if (aObjectSet.ContainsValue(iSch_BasicContainer.GetState_ObjectId()))
                        {
                            aList.Add(iSch_BasicContainer);
                        }
                        iSch_BasicContainer = iSch_Iterator.NextSchObject();
                    }
                }
                finally
                {
                    // Destroyed in finally so the iterator is released even if a child read
                    // throws.
                    fSchComponent.SchIterator_Destroy(ref iSch_Iterator);
                }
            }
        }

        /// <summary>
        /// Returns null when no component is wrapped.
        /// </summary>
        public Rt_Schematic.ISch_Parameter GetDesignator()
        {
            Rt_Schematic.ISch_Parameter result = null;
            Rt_Schematic.ISch_Component fSchComponent = this.fSchComponent;
            if (fSchComponent != null)
            {
                result = fSchComponent.GetState_SchDesignator();
            }
            return result;
        }

        /// <summary>
        /// Returns null when no component is wrapped.
        /// </summary>
        public Rt_Schematic.ISch_Parameter GetComment()
        {
            Rt_Schematic.ISch_Parameter result = null;
            Rt_Schematic.ISch_Component fSchComponent = this.fSchComponent;
            if (fSchComponent != null)
            {
                result = fSchComponent.GetState_SchComment();
            }
            return result;
        }
    }
    /// <summary>
    /// Name-indexed view of a schematic library. CurrentIndex and the library's current component
    /// are kept in step by SetComponentIndex.
    /// </summary>
    public class TSchLibraryManager
    {
        private Rt_Schematic.ISch_Lib? fSchLibrary;

        private Rt_Schematic.ISch_Document? fSchDocument;

        /// <summary>
        /// Entries are sorted by library reference, and the list is built with
        /// OnDuplicateAction.IGNORE for repeated names.
        /// </summary>
        private SortedStringList<TComponentHolder> fComponentList;

        /// <summary>
        /// Position in fComponentList of the selected component; it starts at 0.
        /// </summary>
        private int fCurrentIndex;

        private _Components components;

        public int Count => GetComponentCount();

        /// <summary>
        /// Returned by reference; its indexer goes through GetComponents, so reading an entry also
        /// selects it.
        /// </summary>
        public ref _Components Components => ref components;

        public Rt_Schematic.ISch_Component this[int index] => GetComponents(index);

        public string CurrentName
        {
            get
            {
                return GetComponentName();
            }
            set
            {
                SetComponentName(value);
            }
        }

        public int CurrentIndex
        {
            get
            {
                return fCurrentIndex;
            }
            set
            {
                SetComponentIndex(value);
            }
        }

        public Rt_Schematic.ISch_Component? CurrentComponent => GetCurrentComponent();

        public Rt_Schematic.ISch_Lib? SchLibrary => fSchLibrary;

        public Rt_Schematic.ISch_Document? SchDocument => fSchDocument;

        /// <summary>
        /// Fills the index only when the document is a library that already has a current
        /// component; otherwise the index stays empty.
        /// </summary>
        private void Initialize()
        {
            Rt_Schematic.ISch_Lib fSchLibrary = this.fSchLibrary;
            if (fSchLibrary != null)
            {
                Rt_Schematic.ISch_Component currentComponent = fSchLibrary.GetState_Current_SchComponent();
                if (currentComponent != null)
                {
                    fSchLibrary.LockViewUpdate();
                    try
                    {
                        Rt_Schematic.ISch_Iterator iSch_Iterator = fSchLibrary.SchLibIterator_Create();
                        try
                        {
                            Rt_Schematic.TObjectSet aObjectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent);
                            iSch_Iterator.AddFilter_ObjectSet(ref aObjectSet);
                            currentComponent = (Rt_Schematic.ISch_Component)iSch_Iterator.FirstSchObject();
                            while (currentComponent != null)
                            {
                                fComponentList.Add(currentComponent.GetState_LibReference(), new TComponentHolder(currentComponent));
                                currentComponent = (Rt_Schematic.ISch_Component)iSch_Iterator.NextSchObject();
                            }
                            // Returning inside the try still runs both finally blocks, so the
                            // iterator is destroyed and the view lock is released.
                            return;
                        }
                        finally
                        {
                            fSchLibrary.SchIterator_Destroy(ref iSch_Iterator);
                        }
                    }
                    finally
                    {
                        fSchLibrary.UnLockViewUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Ignores indices outside the list and entries whose component is null, leaving the
        /// selection unchanged. A valid index also becomes the library's current component.
        /// </summary>
        private void SetComponentIndex(int aValue)
        {
            if (aValue >= 0 && aValue <= fComponentList.Count - 1)
            {
                Rt_Schematic.ISch_Component? iSch_Component = fComponentList.GetObject(aValue).Component;
                if (iSch_Component != null)
                {
                    fSchLibrary?.SetState_Current_SchComponent(iSch_Component);
                    fCurrentIndex = aValue;
                }
            }
        }

        private void SetComponentName(string aValue)
        {
            // A name that is not found gives -1, which fails the range check, so the selection
            // stays put.
            CurrentIndex = fComponentList.IndexOfKey(aValue);
        }

        /// <summary>
        /// Returns the name key at the current index.
        /// </summary>
        private string GetComponentName()
        {
            return fComponentList[fCurrentIndex];
        }

        private int GetComponentCount()
        {
            return fComponentList.Count;
        }

        /// <summary>
        /// Reading by index selects that component as a side effect.
        /// </summary>
        private Rt_Schematic.ISch_Component? GetComponents(int index)
        {
            CurrentIndex = index;
            Rt_Schematic.ISch_Component? result = null;
            if (CurrentIndex >= 0 && CurrentIndex < fComponentList.Count)
            {
                result = fComponentList.GetObject(CurrentIndex).Component;
            }
            return result;
        }

        private Rt_Schematic.ISch_Component? GetCurrentComponent()
        {
            // Goes through Components, so reading the current component also reselects it in the
            // library.
            return Components[fCurrentIndex];
        }

        /// <summary>
        /// Wraps a document that is already open.
        /// </summary>
        public TSchLibraryManager(Rt_Schematic.ISch_Document aSchDoc)
        {
            fComponentList = new SortedStringList<TComponentHolder>(OnDuplicateAction.IGNORE);
            Create(aSchDoc);
        }

        public TSchLibraryManager(string aFileName)
        {
            fComponentList = new SortedStringList<TComponentHolder>(OnDuplicateAction.IGNORE);
            TSchLibraryManagerInit();
            // Opens the file as a "SCHLIB" document and shows it, then fetches the schematic
            // document by the server document's file name.
            RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.OpenDocument("SCHLIB", aFileName);
            DXP.GlobalVars.Client.ShowDocument(serverDocument);
            Create(SCH.GlobalVars.SchServer.GetSchDocumentByPath(serverDocument.GetFileName()));
        }

        public TSchLibraryManager()
        {
            fComponentList = new SortedStringList<TComponentHolder>(OnDuplicateAction.IGNORE);
            TSchLibraryManagerInit();
            // Creates and shows a new, empty library document and wraps it.
            RT_ClientServerInterface.IServerDocument serverDocument = DXP.Utils.CreateNewDocumentFromDocumentKind("SCHLib");
            DXP.GlobalVars.Client.ShowDocument(serverDocument);
            Create(SCH.GlobalVars.SchServer.GetSchDocumentByPath(serverDocument.GetFileName()));
        }

        /// <summary>
        /// Resets the Components helper, stores the document, and casts it to a library, which
        /// gives null for a non-library document. Initialize then fills the index.
        /// </summary>
        private void Create(Rt_Schematic.ISch_Document? aSchDoc)
        {
            TSchLibraryManagerInit();
            fSchDocument = aSchDoc;
            fSchLibrary = aSchDoc as Rt_Schematic.ISch_Lib;
            Initialize();
        }

        /// <summary>
        /// Creates a component with the given library reference and adds it to the library and the
        /// index. The position returned by Add becomes the current index, but the library's current
        /// component is not changed. Nothing happens when there is no library or the factory does
        /// not return a component.
        /// </summary>
        public void AddComponent(string aName)
        {
            Rt_Schematic.ISch_Lib? fSchLibrary = this.fSchLibrary;
            if (fSchLibrary != null)
            {
                Rt_Schematic.ISch_Component? obj = SCH.GlobalVars.SchServer.SchObjectFactory(Rt_Schematic.TObjectId.eSchComponent, Rt_Schematic.TObjectCreationMode.eCreate_Default) as Rt_Schematic.ISch_Component;
                if (obj != null)
                {
                    obj.SetState_LibReference(aName);
                    fSchLibrary.AddSchComponent(obj);
                    fCurrentIndex = fComponentList.Add(obj.GetState_LibReference(), new TComponentHolder(obj));
                }
            }
        }

        /// <summary>
        /// The index entry is removed as well, so the list and Count no longer include the deleted
        /// name.
        /// </summary>
        public void DeleteComponent(string aName)
        {
            Rt_Schematic.ISch_Lib? fSchLibrary = this.fSchLibrary;
            if (fSchLibrary != null)
            {
                int num = fComponentList.IndexOfKey(aName);
                // A name that is not found gives -1 and no component, so nothing is removed.
                Rt_Schematic.ISch_Component? component = num != -1 ? fComponentList.GetObject(num).Component : null;
                if (component != null)
                {
                    fSchLibrary.RemoveSchComponent(component);
                    // The index is rebuilt from every entry except the deleted one; copying
                    // already sorted keys keeps the order.
                    SortedStringList<TComponentHolder> remaining = new SortedStringList<TComponentHolder>(OnDuplicateAction.IGNORE);
                    for (int i = 0; i < fComponentList.Count; i++)
                    {
                        if (i != num)
                        {
                            remaining.Add(fComponentList.GetKey(i), fComponentList.GetObject(i));
                        }
                    }
                    fComponentList = remaining;
                    // If the current entry was deleted, selection moves to index 0; on an empty
                    // list that is ignored.
                    if (num != -1 && num == fCurrentIndex)
                    {
                        CurrentIndex = 0;
                    }
                    else if (num < fCurrentIndex)
                    {
                        // Deleting an earlier entry shifts the current one down by one. With A, B,
                        // C and C current (2), deleting A leaves C current at 1.
                        fCurrentIndex--;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the document if asked, then marks it unmodified and closes it. Both references are
        /// dropped even when the server has no document under that name.
        /// </summary>
        public void Close(bool aShouldSave)
        {
            if (fSchDocument != null)
            {
                RT_ClientServerInterface.IServerDocument documentByPath = DXP.GlobalVars.Client.GetDocumentByPath(fSchDocument.GetState_DocumentName());
                if (documentByPath != null)
                {
                    if (aShouldSave)
                    {
                        SchUtils.SaveDocument(fSchDocument);
                    }
                    documentByPath.Focus();
                    documentByPath.SetModified(false);
                    DXP.GlobalVars.Client.CloseDocument(documentByPath);
                }
                fSchLibrary = null;
                fSchDocument = null;
            }
        }

        /// <summary>
        /// Shows the document again if the server still knows it by name; otherwise it does
        /// nothing.
        /// </summary>
        public void SetFocus()
        {
            if (fSchDocument != null)
            {
                RT_ClientServerInterface.IServerDocument documentByPath = DXP.GlobalVars.Client.GetDocumentByPath(fSchDocument.GetState_DocumentName());
                if (documentByPath != null)
                {
                    DXP.GlobalVars.Client.ShowDocument(documentByPath);
                }
            }
        }

        /// <summary>
        /// Binds the Components helper to this manager so its indexer reaches GetComponents.
        /// </summary>
        protected void TSchLibraryManagerInit()
        {
            components = new _Components(this);
        }

        /// <summary>
        /// Indexer helper for the Components property; it only forwards to GetComponents on its
        /// owner.
        /// </summary>
        public struct _Components
        {
            private readonly TSchLibraryManager outer;
            
            public _Components(TSchLibraryManager outer)
            {
                this.outer = outer;
            }
            
            public Rt_Schematic.ISch_Component? this[int index] => outer.GetComponents(index);
        }
    }

    /// <summary>
    /// Wraps a component so it can be stored as the object paired with each name in the sorted
    /// list.
    /// </summary>
    private class TComponentHolder
    {
        public Rt_Schematic.ISch_Component? Component;

        public TComponentHolder(Rt_Schematic.ISch_Component? aComponent)
        {
            Component = aComponent;
        }
    }
}
