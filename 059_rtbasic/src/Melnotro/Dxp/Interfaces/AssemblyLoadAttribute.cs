/*
 * Assembly-level attribute that holds one Type each; AllowMultiple lets one assembly carry several
 * Types.
 */
using System;

namespace Melnotro.Dxp.Interfaces {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class AssemblyLoadAttribute : Attribute {
        public AssemblyLoadAttribute(Type type) {
            Type = type;
        }
        public Type Type { get; }
    }
}
