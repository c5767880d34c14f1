// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Reflection;

namespace DevExpress.Xpf.Core.ReflectionExtensions.Attributes {
    /// <summary>Marks an interface whose members Wrap maps by name onto another object's members.</summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class WrapperAttribute : Attribute {
    }
    /// <summary>Wrap answers null unless the object is of the named type or derives from it.</summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class AssignableFromAttribute : Attribute {
        public AssignableFromAttribute(string typeName) {
            TypeName = typeName;
        }
        public string TypeName { get; }
    }
    /// <summary>The property reads and writes a field of that name instead of a property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FieldAccessorAttribute : Attribute {
    }
    /// <summary>How the target member is searched (on a member, or on the whole interface).</summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class BindingFlagsAttribute : Attribute {
        public BindingFlagsAttribute(BindingFlags flags) {
            Flags = flags;
        }
        public BindingFlags Flags { get; }
    }
    /// <summary>The target member is the named interface's member, implemented by the object.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class InterfaceMemberAttribute : Attribute {
        public InterfaceMemberAttribute(string interfaceName) {
            InterfaceName = interfaceName;
        }
        public string InterfaceName { get; }
    }
}
