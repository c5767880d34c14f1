/*
 * Wraps a nested ObjectDifference as the difference of one object-valued property, which links the
 * property tree to child object trees. CopyFromObject copies the nested difference into a new
 * instance rather than sharing it, and the setter accepts only the concrete ObjectDifference type.
 */
using System;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Differences
{
    public class ObjectPropertyDifference : PropertyDifference, ICMP_ObjectPropertyDifference
    {
        public ObjectPropertyDifference(string name, string displayText,
            ObjectDifference objectDifference)
            : base(name, displayText)
        {
            ObjectDifference = objectDifference;
        }

        public ObjectPropertyDifference() : base(null, null) { }



        public ObjectDifference ObjectDifference { get; private set; }



        public override void CopyFromObject(Difference sourceDifference)
        {
            base.CopyFromObject(sourceDifference);
            if (sourceDifference is ObjectPropertyDifference objPropDif)
            {
                // A new instance is created so that adding or removing property differences in the
                // copy leaves the source's nested tree untouched.
                ObjectDifference = new ObjectDifference();
                ObjectDifference.CopyFromObject(objPropDif.ObjectDifference);
            }
        }



        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference GetObjectDifference()
        {
            return ObjectDifference;
        }

        public override TCMP_PropertyDifferenceKind GetKind()
        {
            return TCMP_PropertyDifferenceKind.ObjectProperty;
        }

        public void SetObjectDifference(
            [MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argValue)
        {
            // Any other ICMP_ObjectDifference implementation is refused with an ArgumentException
            // that names its display text.
            if (!(argValue is ObjectDifference objDif))
            {
                throw new ArgumentException(@"Unsupported object """ + argValue.GetDisplayText() + @"""");
            }
            ObjectDifference = objDif;
        }
    }
}
