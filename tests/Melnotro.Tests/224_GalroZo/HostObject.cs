using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Melnotro.Tests.GalroZo
{
    /// <summary>
    /// A host object (project, document, component ...) for the add-in's code: each listed method
    /// answers through its function, any other method returns its type's default. One object may
    /// stand for several host interfaces at once, as the host's objects do.
    /// </summary>
    internal sealed class HostObject : RealProxy, IRemotingTypeInfo
    {
        private readonly Dictionary<string, Func<object[], object>> answers;
        private readonly Type[] interfaces;

        private HostObject(Dictionary<string, Func<object[], object>> answers, Type[] interfaces) : base(interfaces[0])
        {
            this.answers = answers;
            this.interfaces = interfaces;
        }

        public static T Of<T>(Dictionary<string, Func<object[], object>> answers, params Type[] more)
        {
            var interfaces = new List<Type> { typeof(T) };
            interfaces.AddRange(more);
            return (T)new HostObject(answers, interfaces.ToArray()).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = answers.TryGetValue(call.MethodName, out var answer)
                ? answer(call.InArgs)
                : (returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) => Array.Exists(interfaces, i => fromType.IsAssignableFrom(i));
    }
}
