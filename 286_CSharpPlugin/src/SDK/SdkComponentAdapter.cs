using RT_MBA2.SDK;
using RT_MBA.Types;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// SDK adapter for the Board and Components. This class always wraps an instance of SdkComponent
    /// since the Board has Component ID equal to zero.
    /// </summary>
    internal class SdkComponentAdapter : SdkObjectAdapter, IMBA2_SDK_Component
    {
        private const string BoardComponentName = "$BOARD$";

        /// <summary>
        /// Part ID and component ID identify a component; component ID zero stands for the board
        /// itself.
        /// </summary>
        public SdkComponentAdapter(Document document, SdkComponent sdkComponent) : base(document, sdkComponent, TMBAObjectKind.okComponent)
        {
        }

        public SdkComponent SdkComponent => ((SdkComponent)AssociatedObject);
        
        public PCBLoad.PartDesignData Part => Document.FindPart(SdkComponent.PartId);

        /// <summary>
        /// This is null for the board entry, when ID zero has no matching component, and also when
        /// the part is not found.
        /// </summary>
        public PCBLoad.MBoardComponent Component => Part?.GetComponent(SdkComponent.ComponentId);

        public int GetComponentId()
        {
            return SdkComponent.ComponentId;
        }

        public string GetName()
        {
            // When there is no component, as for the board, the fixed board name is returned
            // instead of a designator.
            return Component?.Designator ?? BoardComponentName;
        }

        public IMBA2_SDK_Part GetPart()
        {
            return SdkHelper.GetAdapter<SdkPartAdapter>(Document, Part);
        }
    }
}
