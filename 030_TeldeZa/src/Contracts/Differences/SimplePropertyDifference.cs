/*
 * Records a scalar property change as old and new strings, each with optional metadata.
 * CopyFromObject takes the base fields first and then all four values from another
 * SimplePropertyDifference. Reverse swaps old with new so the change reads from the opposite side.
 * GetKind reports SimpleProperty, which ObjectDifference uses to create this type when it
 * duplicates its list.
 */
using RT_Comparison.Interfaces;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Differences
{
    public class SimplePropertyDifference : PropertyDifference, ICMP_SimplePropertyDifference
    {
        public SimplePropertyDifference(string name, string displayText, string oldValue, string newValue,
            string oldMetadata = null, string newMetadata = null)
            : base(name, displayText)
        {
            OldValue = oldValue;
            NewValue = newValue;
            OldMetadata = oldMetadata;
            NewMetadata = newMetadata;
        }

        /// <summary>
        /// Parameterless form used by ObjectDifference's factory before CopyFromObject or the
        /// setters fill in the values.
        /// </summary>
        public SimplePropertyDifference() : base(null, null) { }



        public string OldValue { get; private set; }

        public string NewValue { get; private set; }

        public string OldMetadata { get; private set; }

        public string NewMetadata { get; private set; }


        public override void CopyFromObject(Difference sourceDifference)
        {
            base.CopyFromObject(sourceDifference);
            // A source of another type passes only the base fields, and the four values here keep
            // what they held.
            if (sourceDifference is SimplePropertyDifference simpleDif)
            {
                OldValue = simpleDif.OldValue;
                NewValue = simpleDif.NewValue;
                OldMetadata = simpleDif.OldMetadata;
                NewMetadata = simpleDif.NewMetadata;
            }
        }

        public override void Reverse()
        {
            // The base reversal runs first, then values and metadata swap in pairs. For example,
            // old "1" and new "2" become old "2" and new "1".
            base.Reverse();
            (NewValue, OldValue) = (OldValue, NewValue);
            (NewMetadata, OldMetadata) = (OldMetadata, NewMetadata);
        }



        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOldValue()
        {
            return OldValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetNewValue()
        {
            return NewValue;
        }

        public void SetOldValue([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            OldValue = argValue;
        }

        public void SetNewValue([MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            NewValue = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOldMetadata()
        {
            return OldMetadata;
        }

        public void SetOldMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            OldMetadata = argValue;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetNewMetadata()
        {
            return NewMetadata;
        }

        public void SetNewMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            NewMetadata = argValue;
        }

        public override TCMP_PropertyDifferenceKind GetKind()
        {
            return TCMP_PropertyDifferenceKind.SimpleProperty;
        }

        public override string ToString()
        {
            // Formats the display text, old value, an arrow and the new value, for example Width
            // 10 -> 12.
            return $"{DisplayText} {OldValue} -> {NewValue}";
        }
    }
}
