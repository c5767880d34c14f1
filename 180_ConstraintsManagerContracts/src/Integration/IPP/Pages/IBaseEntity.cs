/*
 * Settings every page entity shares: a settable unit system and view options for zoom, mask, dim
 * and normal overlay, primitive selection and which values to show, plus a read-only flag.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IBaseEntity : IConstraintsManagerEntity
{
    UnitSystem UnitSystem { get; set; }
    bool ZoomSelected { get; set; }
    bool IsMaskOverlay { get; set; }
    bool IsDimOverlay { get; set; }
    bool IsNormalOverlay { get; set; }
    bool SelectPrimitives { get; set; }
    bool ShowDefaultValues { get; set; }
    bool ShowOnlyCustomValues { get; set; }
    bool IsReadOnly { get; }
}
