using System;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// Binds a member of a script-facing object contract to the engine object's method that serves
    /// it: the engine type and the method's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class EngineAccessorAttribute : Attribute
    {
        public EngineAccessorAttribute(Type engineType, string methodName)
        {
            EngineType = engineType;
            MethodName = methodName;
        }

        public Type EngineType { get; }

        public string MethodName { get; }
    }
}
