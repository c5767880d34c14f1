/*
 * Maps the DM_Get/DM_Set pairs of IDirectiveData onto properties of the adapted DirectiveData, one
 * property per pair. DM_GetDirective has no setter here, so the owning directive can be read but
 * not replaced through this interface. The three string setters pass their argument through
 * DXP.StringUtils.Unnull before storing, while the colour, flag, location, orientation and symbol
 * setters assign the value unchanged. Nothing is cached: each call resolves the adapted object
 * again through GetAdaptedObject.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using rt_basic;
    using Rt_Schematic;
    using System;

    internal class DirectiveDataAdapter : BaseAdapter, IDirectiveData
    {
        public DirectiveDataAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Typed view of the wrapped object; every getter and setter below goes through it.
        /// </summary>
        private DirectiveData AdaptedObject => GetAdaptedObject<DirectiveData>();

        public System.UInt32 DM_GetColor()
        {
            return AdaptedObject.Color;
        }

        public RT_Workspace.INetItem DM_GetDirective()
        {
            // Returns the stored directive as it is, with no ObjectSupports conversion, unlike the
            // members of DirectiveAdapter.
            return AdaptedObject.Directive;
        }

        public System.Boolean DM_GetIsActive()
        {
            return AdaptedObject.IsActive;
        }

        public rt_basic.TLocation DM_GetLocation()
        {
            return AdaptedObject.Location;
        }

        public Rt_Schematic.TRotationBy90 DM_GetOrientation()
        {
            return AdaptedObject.Orientation;
        }

        public System.String DM_GetStrConnectionPairsToSuppress()
        {
            return AdaptedObject.StrConnectionPairsToSuppress;
        }

        public System.String DM_GetStrErrorKindSetToSuppress()
        {
            return AdaptedObject.StrErrorKindSetToSuppress;
        }

        public System.String DM_GetStrSuppressableErrors()
        {
            return AdaptedObject.StrSuppressableErrors;
        }

        /// <summary>
        /// SuppressAll is read and written independently of the three suppression strings; this
        /// adapter does not link them.
        /// </summary>
        public System.Boolean DM_GetSuppressAll()
        {
            return AdaptedObject.SuppressAll;
        }

        public Rt_Schematic.TNoERCSymbol DM_GetSymbol()
        {
            return AdaptedObject.Symbol;
        }

        public void DM_SetColor(System.UInt32 argValue)
        {
            // The colour is stored as the raw UInt32 given, with no range check or conversion in
            // the adapter.
            AdaptedObject.Color = argValue;
        }

        public void DM_SetIsActive(System.Boolean argValue)
        {
            AdaptedObject.IsActive = argValue;
        }

        public void DM_SetLocation(rt_basic.TLocation argValue)
        {
            AdaptedObject.Location = argValue;
        }

        public void DM_SetOrientation(Rt_Schematic.TRotationBy90 argValue)
        {
            AdaptedObject.Orientation = argValue;
        }

        public void DM_SetStrConnectionPairsToSuppress(System.String argValue)
        {
            AdaptedObject.StrConnectionPairsToSuppress = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetStrErrorKindSetToSuppress(System.String argValue)
        {
            AdaptedObject.StrErrorKindSetToSuppress = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetStrSuppressableErrors(System.String argValue)
        {
            AdaptedObject.StrSuppressableErrors = DXP.StringUtils.Unnull(argValue);
        }

        /// <summary>
        /// Setting this flag leaves the suppression strings untouched; each setter here changes
        /// exactly one property.
        /// </summary>
        public void DM_SetSuppressAll(System.Boolean argValue)
        {
            AdaptedObject.SuppressAll = argValue;
        }

        public void DM_SetSymbol(Rt_Schematic.TNoERCSymbol argValue)
        {
            AdaptedObject.Symbol = argValue;
        }
    }
}
