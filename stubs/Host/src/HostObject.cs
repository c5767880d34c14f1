// Stands in for one object of the native host program that plug-ins reach through the host's wide
// interfaces (workspace, project, document, component, variants, servers): each member the plug-ins
// call answers through its function; any other member answers NotImplementedException. One object
// may be several host interfaces at once, as the host's objects are.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Host
{
    public sealed class HostObject : RealProxy, IRemotingTypeInfo
    {
        private readonly IDictionary<String, Func<Object[], Object>> members;
        private readonly Type[] interfaces;

        private HostObject(IDictionary<String, Func<Object[], Object>> members, Type[] interfaces) : base(interfaces[0])
        {
            this.members = members;
            this.interfaces = interfaces;
        }

        public static T Of<T>(IDictionary<String, Func<Object[], Object>> members, params Type[] more)
        {
            var all = new List<Type> { typeof(T) };
            all.AddRange(more);
            return (T)new HostObject(members, all.ToArray()).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            if (!members.TryGetValue(call.MethodName, out var member))
                return new ReturnMessage(new NotImplementedException($"{call.MethodBase.DeclaringType.Name}.{call.MethodName}"), call);
            return new ReturnMessage(member(call.InArgs), null, 0, call.LogicalCallContext, call);
        }

        public String TypeName { get; set; }

        public Boolean CanCastTo(Type fromType, Object o) => Array.Exists(interfaces, i => fromType.IsAssignableFrom(i));
    }
}
