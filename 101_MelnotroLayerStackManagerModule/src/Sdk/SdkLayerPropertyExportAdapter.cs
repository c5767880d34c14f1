/*
 * Wraps any object as an IXLibValue for COM clients by taking a snapshot in the constructor: the
 * type name, the serialized string with the serialization method used, and, for IDimValue sources,
 * the dimension and the value in its standard unit. The getters for these values return that
 * snapshot, so later changes to the source object are not reflected in them. The list getter
 * instead hands the live source to the adapter factory as an IEnumerable.
 */
using System.Runtime.InteropServices;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Adapters;
using Rt_LayerStackManager.Interfaces;
using RT_XLibrariesInterfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(object), typeof(IXLibValue))]
    internal class SdkLayerPropertyExportAdapter : ExportAdapterBase<object, IXLibValue>, IXLibValue
    {
        public SdkLayerPropertyExportAdapter(object sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
            TypeName = SerializationHelper.TypeToString(SourceObject.GetType());
            StrVal = SerializationHelper.PropertyValueToString(SourceObject, out PropertyValueSerializationMethod sm);
            SerMethod = sm;

            // Non-dimensional values leave Dimension null and DimStdVal at 0, and the dimension
            // getters then return those.
            if (SourceObject is IDimValue dimVal)
            {
                DimValue dv = new(dimVal);
                Dimension = dv.DimUnit.Dimension;
                DimStdVal = dv.ToStandardUnit().Value;
            }
        }

        private string TypeName { get; }
        private PropertyValueSerializationMethod SerMethod { get; }
        private string StrVal { get; }
        private Dimension? Dimension { get; }
        private double DimStdVal { get; }

        protected override IXLibValue TargetObjectImpl => this;


        public string GetSupportedInterfaces()
        {
            return SdkUtils.GetSupportedXLibInterfaces(TargetType);
        }

        public string GetState_TypeName()
        {
            return TypeName;
        }

        public string GetState_SerMethod()
        {
            return SerMethod.ToString();
        }

        public string GetState_StrVal()
        {
            return StrVal;
        }

        public string GetState_Dimension()
        {
            return SdkUtils.ExportDimension(Dimension);
        }

        public double GetState_DimStdValue()
        {
            return DimStdVal;
        }

        public IXLibReadOnlyList GetState_List()
        {
            // A source that is not an IEnumerable reaches the factory as null through the as cast.
            return AdapterFactory.ExportObject<System.Collections.IEnumerable, IXLibReadOnlyList>(SourceObject as System.Collections.IEnumerable, ResolutionContext);
        }

        public IXLibEntityReference GetState_EntityReference()
        {
            // Always null, so no entity reference is exported for a property value.
            return null;
        }
    }
}
