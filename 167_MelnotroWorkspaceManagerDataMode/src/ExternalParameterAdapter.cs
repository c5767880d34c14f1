/*
 * Exposes an ExternalParameter through RT_Workspace.IExternalParameter: name and section are
 * read-only, and only the value can be changed.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_Workspace;
    using System;

    internal class ExternalParameterAdapter : BaseAdapter, RT_Workspace.IExternalParameter
    {
        public ExternalParameterAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private ExternalParameter AdaptedObject => GetAdaptedObject<ExternalParameter>();

        public System.String DM_GetName()
        {
            return AdaptedObject.Name;
        }

        public System.String DM_GetSection()
        {
            return AdaptedObject.Section;
        }

        public System.String DM_GetValue()
        {
            return AdaptedObject.Value;
        }

        public void DM_SetValue(System.String argValue)
        {
            // The new value passes through DXP.StringUtils.Unnull before it is stored.
            AdaptedObject.Value = DXP.StringUtils.Unnull(argValue);
        }
    }
}
