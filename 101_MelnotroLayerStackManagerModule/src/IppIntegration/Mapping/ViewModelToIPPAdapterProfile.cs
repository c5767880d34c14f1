using AutoMapper;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Mapping
{
    /// <summary>
    /// AutoMapper Profile：ViewModel 中间类型到 IPP LayerStackAdapter 类型的映射。
    /// </summary>
    public partial class ViewModelToIPPAdapterProfile : Profile
    {
        /// <summary>
        /// Registration methods are defined in other parts of this partial class; each must run
        /// here so the profile holds all four mappings when AutoMapper loads it.
        /// </summary>
        public ViewModelToIPPAdapterProfile()
        {
            // AllowNullCollections: handle nullable lists gracefully
            AllowNullCollections = true;
            // AllowNullDestinationValues: null sources map to null destinations
            AllowNullDestinationValues = true;

            // Registration order does not matter; AutoMapper resolves type maps after
            // configuration.
            RegisterStackupMapping();
            RegisterImpedanceMapping();
            RegisterViaSpanMapping();
            RegisterDrillSpanMapping();
        }
    }
}
