/*
 * Declares the highlight operations that a highlighted document delegates: calls that open and
 * close highlighting, adding and removing highlight methods, registering data-model objects, nets,
 * buses, parts, components and areas, indexed access to what is registered, and interactive choice
 * of an object.
 */
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    /// <summary>
    /// What a highlighted document hands its highlight calls to: the registered objects and the
    /// highlight methods they are shown with.
    /// </summary>
    public interface IHighlighter
    {
        void HL_Begin();
        void HL_End();
        void HL_Perform();
        void HL_HighlightMethod_Add(THighlightMethod highlightMethod);
        void HL_HighlightMethod_Remove(THighlightMethod highlightMethod);
        void HL_HighlightMethod_Clear(THighlightMethod highlightMethod);
        bool HL_HighlightMethod_IsApplicable(THighlightMethod highlightMethod);
        void HL_Register_DMObject(IDMObject anObject);
        void HL_Register_NetItem(INetItem netItem);
        void HL_Register_Net(INet net);
        void HL_Register_Bus(IBus bus);
        void HL_Register_Part(IPart part);
        void HL_Register_Component(IComponent component);
        void HL_Register_Area(TRect anArea);
        void HL_UnRegister_Object(IDMObject anObject);
        void HL_UnRegister_AllObjects();
        /// <summary>
        /// HL_ObjectCount and HL_Objects together give indexed access to the registered objects.
        /// </summary>
        int HL_ObjectCount();
        IDMObject HL_Objects(int anIndex);
        void HL_SetHighlightedNet(INet net);
        INet HL_GetHighlightedNet();
        IDMObject HL_GetLinkedObject(IDMObject dmObject);
        /// <summary>
        /// Both choose methods take the object by ref, so an implementation can hand back a
        /// different object from the one passed in, alongside the boolean result.
        /// </summary>
        bool HL_ChooseObjectGraphically(ref IDMObject dmObject);
        bool HL_XProbeChooseObject(ref IDMObject dmObject);
    }
}
