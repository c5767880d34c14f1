/*
 * Gives read-only access to a physical annotation option. Each of the eight getters forwards one
 * property of the PhysicalAnnotateOption fetched through AdaptedObject, and no member changes the
 * option.
 */
using DXP;
using RT_Workspace;
using WS_MO;
using WS_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PhysicalAnnotateOptionAdapter : BaseAdapter, IPhysicalAnnotateOptions
{
    public PhysicalAnnotateOptionAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }

    /// <summary>
    /// Fetched through GetAdaptedObject on every access rather than cached, so each getter sees the
    /// wrapped option's current values.
    /// </summary>
    private PhysicalAnnotateOption AdaptedObject => GetAdaptedObject<PhysicalAnnotateOption>();

    public string GetDocumentName()
    {
        return AdaptedObject.DocumentName;
    }

    public bool GetIndexEnabled()
    {
        return AdaptedObject.IndexEnabled;
    }

    public int GetIndexStartValue()
    {
        return AdaptedObject.IndexStartValue;
    }

    public bool GetIsEnabled()
    {
        return AdaptedObject.IsEnabled;
    }

    public int GetOrder()
    {
        return AdaptedObject.Order;
    }

    public TDocAnnotationScope GetSelectionScope()
    {
        return AdaptedObject.SelectionScope;
    }

    public string GetSuffix()
    {
        return AdaptedObject.Suffix;
    }

    public string GetUniqueIDPath()
    {
        return AdaptedObject.UniqueIDPath;
    }
}
