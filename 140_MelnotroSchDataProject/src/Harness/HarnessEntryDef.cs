/*
 * One step of an unwound harness path: an entry name and the harness type it belongs to. Values
 * compare field by field with ordinal, case-sensitive string equality.
 */
using System;

namespace Melnotro.Sch.Data.Project.Harness
{
    public readonly struct HarnessEntryDef : IEquatable<HarnessEntryDef>
    {
        public string Value { get; }
        
        public string HarnessType { get; }
        
        public HarnessEntryDef(string value, string harnessType)
        {
            Value = value;
            HarnessType = harnessType;
        }
        
        public override bool Equals(object obj)
        {
            if (obj is HarnessEntryDef)
            {
                HarnessEntryDef other = (HarnessEntryDef)obj;
                return Equals(other);
            }
            return false;
        }
        
        public bool Equals(HarnessEntryDef other)
        {
            return Value.Equals(other.Value) && HarnessType.Equals(other.HarnessType);
        }
        
        /// <summary>
        /// Hashes only Value, which stays consistent with Equals because equal entries always share
        /// a Value.
        /// </summary>
        public override int GetHashCode()
        {
            return 589 + Value.GetHashCode();
        }
    }
}
