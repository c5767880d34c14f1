/*
 * Base for data records whose objects carry a parameter list. On save it serializes the object's
 * parameters and appends whatever extra entries a subclass supplies through
 * GenerateSystemParameters. On load it rebuilds only the entries that IncludeParameter accepts and
 * adds them to the object, and adds nothing when Parameters is null. A subclass that generates
 * extra entries can filter them out again here, so they never reach the live parameter list.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("ParametrizedObject")]
    internal abstract class ParametrizedObjectData : BaseLogicalObjectData
    {
        public ParameterData[]? Parameters { get; set; }

        protected void GetDataFromObject(ParametrizedObject obj)
        {
            base.GetDataFromObject(obj);
            Parameters = obj.Parameters.Select(p => ParameterData.FromObject(p)).Concat(GenerateSystemParameters()).ToArray();
        }

        protected void SetDataToObject(ParametrizedObject obj)
        {
            base.SetDataToObject(obj);
            if (Parameters != null)
            {
                obj.AddRange(Parameters.Where(IncludeParameter).Select(p => p.ToObject()));
            }
        }

        protected virtual System.Collections.Generic.IEnumerable<ParameterData> GenerateSystemParameters()
        {
            return Enumerable.Empty<ParameterData>();
        }

        protected virtual bool IncludeParameter(ParameterData parameter)
        {
            return true;
        }
    }
}
