/*
 * Extends the shared settings service with three read-write export switches: component parameters,
 * copper, and copper on top and bottom only.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    public interface IPlatformSettingsService : ISettingsService, IApplicationSpecific
    {
        bool ExportComponentParameters { get; set; }

        bool ExportCopper { get; set; }

        bool ExportTopAndBottomCopperOnly { get; set; }
    }
}
