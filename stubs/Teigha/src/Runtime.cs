// Stand-in for Teigha.Runtime (ODA's Teigha .NET): the attributes that name the native class a
// wrapper stands for and mark a method as a drawing command.
using System;

namespace Teigha.Runtime
{
    /// <summary>
    /// Names the native class or enum that a managed wrapper type maps to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string nativeClassName)
        {
            WrappedClass = nativeClassName;
        }

        public string WrappedClass { get; }
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0
    }

    /// <summary>
    /// Marks a static method as the drawing command of the given group and global name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            Flags = flags;
        }

        public string GroupName { get; }

        public string GlobalName { get; }

        public CommandFlags Flags { get; }
    }
}

namespace Teigha.Runtime
{
    /// <summary>
    /// The runtime's services. The library starts only once activated with the licensee's data,
    /// which this stand-in cannot verify: no activation is accepted, so the services never start.
    /// </summary>
    /// <summary>
    /// The runtime class of a database object, named as its DXF entity kind.
    /// </summary>
    public sealed class RXClass
    {
        internal RXClass(string dxfName)
        {
            DxfName = dxfName;
        }

        public string DxfName { get; }
    }

    public class Services : System.IDisposable
    {
        public static void odActivate(string userInfo, string userSignature)
        {
        }

        public Services()
        {
            throw new InvalidOperationException("The drawing library is not activated.");
        }

        public void Dispose()
        {
        }
    }
}
