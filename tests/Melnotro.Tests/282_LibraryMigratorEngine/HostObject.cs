using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Melnotro.Tests.LibraryMigratorEngine
{
    /// <summary>
    /// A host object (a library component, its parameter ...) for the engine's code: each listed
    /// method answers through its function, any other returns its type's default.
    /// </summary>
    internal sealed class HostObject<T> : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> answers;

        private HostObject(Dictionary<string, Func<object[], object>> answers) : base(typeof(T))
        {
            this.answers = answers;
        }

        public static T Of(Dictionary<string, Func<object[], object>> answers) => (T)new HostObject<T>(answers).GetTransparentProxy();

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = answers.TryGetValue(call.MethodName, out var answer)
                ? answer(call.InArgs)
                : (returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
