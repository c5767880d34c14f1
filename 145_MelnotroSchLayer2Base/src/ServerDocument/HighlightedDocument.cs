/*
 * Abstract schematic server document that exposes the highlight interface by forwarding every HL_
 * call to a highlighter object. Subclasses supply that object through the Highlighter property and
 * implement data access, object selection, filtering and location choosing. HighlighterBase casts
 * its document back to this class to reach GetIData, DoFilter and CreateObjectSelector, so
 * highlighters built on it need a document of this type.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    public abstract partial class HighlightedDocument : DXP.ServerDocument, IHighlightedDocument
    {

        /// <summary>
        /// Kind and file name go straight to the DXP server document base.
        /// </summary>
        protected HighlightedDocument(IServerModule serverModule, string kind, string fileName) : base(serverModule, kind, fileName) { }

        /// <summary>
        /// Returns the schematic data model behind this server document; HighlighterBase reads it
        /// through its SchDocument property.
        /// </summary>
        public abstract ISchDocument GetIData();

        /// <summary>
        /// Clearing the Select highlight calls this with a null view and deselects everything
        /// through the result, so implementations must accept a null view.
        /// </summary>
        public abstract IObjectSelector CreateObjectSelector(IServerDocumentView view);

        /// <summary>
        /// Clearing the Mask highlight calls this with empty filter and description and
        /// clearExisting set, to remove all filtering.
        /// </summary>
        public abstract void DoFilter(string filter, bool clearExisting, string description);

        protected abstract bool ChooseLocation(ISCH_GraphicalViewInterface graphicalViewInterface, string chooseObjectMessage, ref TLocation location);

        #region IHighlight interfaces

        /// <summary>
        /// Must be assigned by a subclass before any HL_ method runs; every forwarding method below
        /// dereferences it without a check.
        /// </summary>
        protected IHighlighter Highlighter { get; set; }

        /// <summary>
        /// Starts a highlight session; in HighlighterBase this clears previously chosen methods and
        /// registered objects and removes earlier graph lines.
        /// </summary>
        public void HL_Begin()
        {
            Highlighter.HL_Begin();
        }

        /// <summary>
        /// In HighlighterBase, HL_End already runs HL_Perform itself before ending the session.
        /// </summary>
        public void HL_End()
        {
            Highlighter.HL_End();
        }

        public void HL_Perform()
        {
            Highlighter.HL_Perform();
        }

        public void HL_HighlightMethod_Add(THighlightMethod highlightMethod)
        {
            Highlighter.HL_HighlightMethod_Add(highlightMethod);           
        }

        public void HL_HighlightMethod_Remove(THighlightMethod highlightMethod)
        {
            Highlighter.HL_HighlightMethod_Remove(highlightMethod);
        }

        /// <summary>
        /// Undoes the visible effect of one method; in HighlighterBase this does not remove the
        /// method from the chosen set.
        /// </summary>
        public void HL_HighlightMethod_Clear(THighlightMethod highlightMethod)
        {
            Highlighter.HL_HighlightMethod_Clear(highlightMethod);
        }

        /// <summary>
        /// In HighlighterBase, true only for methods added since the last HL_Begin and not removed
        /// since.
        /// </summary>
        public bool HL_HighlightMethod_IsApplicable(THighlightMethod highlightMethod)
        {
            return Highlighter.HL_HighlightMethod_IsApplicable(highlightMethod);
        }

        /// <summary>
        /// A VHDL entity is highlighted as the design object it is.
        /// </summary>
        public void HL_Register_VHDLEntity(IVHDLEntity vhdlEntity)
        {
            Highlighter.HL_Register_DMObject(vhdlEntity);
        }

        public void HL_Register_DMObject(IDMObject anObject)
        {
            Highlighter.HL_Register_DMObject(anObject);
        }

        public void HL_Register_NetItem(INetItem netItem)
        {
            Highlighter.HL_Register_NetItem(netItem); 
        }

        public void HL_Register_Net(INet net)
        {
            Highlighter.HL_Register_Net(net);
        }

        public void HL_Register_Bus(IBus bus)
        {
            Highlighter.HL_Register_Bus(bus); 
        }

        /// <summary>
        /// HighlighterBase registers a part only when it belongs to this document's file.
        /// </summary>
        public void HL_Register_Part(IPart part)
        {
            Highlighter.HL_Register_Part(part);
        }

        public void HL_Register_Component(IComponent component)
        {
            Highlighter.HL_Register_Component(component);
        }

        public void HL_Register_Area(TRect anArea)
        {
            Highlighter.HL_Register_Area(anArea); 
        }

        public void HL_UnRegister_Object(IDMObject anObject)
        {
            Highlighter.HL_UnRegister_Object(anObject);
        }

        public void HL_UnRegister_AllObjects()
        {
            Highlighter.HL_UnRegister_AllObjects();
        }

        /// <summary>
        /// Returns the number of objects registered for highlighting.
        /// </summary>
        /// <returns>Count of objects in the list.</returns>
        public int HL_ObjectCount()
        {
            return Highlighter.HL_ObjectCount();
        }

        /// <summary>
        /// Retrieves a specific object from the registered objects list.
        /// </summary>
        /// <param name="anIndex">Index of the desired object.</param>
        /// <returns>Interface pointer to the object at the given index.</returns>
        public IDMObject HL_Objects(int anIndex)
        {
            return Highlighter.HL_Objects(anIndex);
        }

        public void HL_SetHighlightedNet(INet net)
        {
            Highlighter.HL_SetHighlightedNet(net);
        }

        public INet HL_GetHighlightedNet()
        {
            return Highlighter.HL_GetHighlightedNet();
        }

        public IDMObject HL_GetLinkedObject(IDMObject dmObject)
        {
            return Highlighter.HL_GetLinkedObject(dmObject);
        }

        public bool HL_ChooseObjectGraphically(ref IDMObject dmObject)
        {
            return Highlighter.HL_ChooseObjectGraphically(ref dmObject);
        }

        /// <summary>
        /// HighlighterBase answers cross-probe choices with the same graphical choice as
        /// HL_ChooseObjectGraphically.
        /// </summary>
        public bool HL_XProbeChooseObject(ref IDMObject dmObject)
        {
            return Highlighter.HL_XProbeChooseObject(ref dmObject);
        }
        #endregion
    }
}
