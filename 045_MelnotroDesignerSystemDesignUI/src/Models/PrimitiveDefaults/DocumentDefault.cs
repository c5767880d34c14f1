/*
 * Holds one default settings object for each kind of item a system design document places, plus
 * whether those defaults persist across sessions. Every property starts as its own new instance. A
 * fresh DocumentDefault therefore never returns null, and two documents never share a defaults
 * object unless one is assigned to both.
 */
namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// The defaults a system design document gives each kind of item it places.
    /// </summary>
    public class DocumentDefault
    {
        public PrimitiveDefaultModule Module { get; set; } = new PrimitiveDefaultModule();
        public PrimitiveDefaultModuleEntry ModuleEntry { get; set; } = new PrimitiveDefaultModuleEntry();
        /// <summary>
        /// ModuleEntry and VirtualModuleEntry share a type but are separate instances, so changing
        /// one leaves the other untouched.
        /// </summary>
        public PrimitiveDefaultModuleEntry VirtualModuleEntry { get; set; } = new PrimitiveDefaultModuleEntry();
        /// <summary>
        /// Each connection kind gets a distinct default type, so a selector can pick the direct,
        /// wire, harness or cable default unambiguously.
        /// </summary>
        public PrimitiveDefaultDirectConnection DirectConnection { get; set; } = new PrimitiveDefaultDirectConnection();
        public PrimitiveDefaultWireConnection WireConnection { get; set; } = new PrimitiveDefaultWireConnection();
        public PrimitiveDefaultHarnessConnection HarnessConnection { get; set; } = new PrimitiveDefaultHarnessConnection();
        public PrimitiveDefaultCableConnection CableConnection { get; set; } = new PrimitiveDefaultCableConnection();
        /// <summary>
        /// VirtualModule reuses the module default type yet is its own instance, apart from Module,
        /// so the two can hold different values.
        /// </summary>
        public PrimitiveDefaultModule VirtualModule { get; set; } = new PrimitiveDefaultModule();
        public PrimitiveDefaultFunctionalBlock FunctionalBlock { get; set; } = new PrimitiveDefaultFunctionalBlock();
        public PrimitiveDefaultPowerPort PowerPort { get; set; } = new PrimitiveDefaultPowerPort();
        public PrimitiveDefaultPlaceableComponent PlaceableComponent { get; set; } = new PrimitiveDefaultPlaceableComponent();
        public PrimitiveDefaultLine Line { get; set; } = new PrimitiveDefaultLine();
        public PrimitiveDefaultCircle Circle { get; set; } = new PrimitiveDefaultCircle();
        public PrimitiveDefaultRectangle Rectangle { get; set; } = new PrimitiveDefaultRectangle();
        public PrimitiveDefaultArc Arc { get; set; } = new PrimitiveDefaultArc();
        public PrimitiveDefaultRegion Region { get; set; } = new PrimitiveDefaultRegion();
        public PrimitiveDefaultText Text { get; set; } = new PrimitiveDefaultText();
        public PrimitiveDefaultPicture Picture { get; set; } = new PrimitiveDefaultPicture();
        public PrimitiveDefaultNote Note { get; set; } = new PrimitiveDefaultNote();

        /// <summary>Whether the defaults are kept for later sessions (the options page's permanent switch).</summary>
        public bool IsPermanent { get; set; }
    }
}
