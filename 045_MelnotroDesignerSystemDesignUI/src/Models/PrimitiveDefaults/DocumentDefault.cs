namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// The defaults a system design document gives each kind of item it places.
    /// </summary>
    public class DocumentDefault
    {
        public PrimitiveDefaultModule Module { get; set; } = new PrimitiveDefaultModule();
        public PrimitiveDefaultModuleEntry ModuleEntry { get; set; } = new PrimitiveDefaultModuleEntry();
        public PrimitiveDefaultModuleEntry VirtualModuleEntry { get; set; } = new PrimitiveDefaultModuleEntry();
        public PrimitiveDefaultDirectConnection DirectConnection { get; set; } = new PrimitiveDefaultDirectConnection();
        public PrimitiveDefaultWireConnection WireConnection { get; set; } = new PrimitiveDefaultWireConnection();
        public PrimitiveDefaultHarnessConnection HarnessConnection { get; set; } = new PrimitiveDefaultHarnessConnection();
    }
}
