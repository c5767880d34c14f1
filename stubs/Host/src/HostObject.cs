// Stands in for one object of the native host program that plug-ins reach through the host's wide
// interfaces (workspace, project, document, component, variants, servers): each member the plug-ins
// call answers through its function; any other member answers NotImplementedException. One object
// may be several host interfaces at once, as the host's objects are. An object may also answer the
// members it has no function for through one fallback (e.g. a schematic object's kept state).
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
        private readonly Func<MethodInfo, Object[], Object> fallback;

        private HostObject(IDictionary<String, Func<Object[], Object>> members, Type[] interfaces, Func<MethodInfo, Object[], Object> fallback) : base(interfaces[0])
        {
            this.members = members;
            this.interfaces = interfaces;
            this.fallback = fallback;
        }

        public static T Of<T>(IDictionary<String, Func<Object[], Object>> members, params Type[] more)
        {
            return (T)Of(typeof(T), members, null, more);
        }

        /// <summary>
        /// An object of the interfaces given; a member without a function goes to the fallback.
        /// </summary>
        public static Object Of(Type type, IDictionary<String, Func<Object[], Object>> members, Func<MethodInfo, Object[], Object> fallback, params Type[] more)
        {
            var all = new List<Type> { type };
            all.AddRange(more);
            return new HostObject(members, all.ToArray(), fallback).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            if (members.TryGetValue(call.MethodName, out var member))
            {
                // A ref argument comes back as it left (an iterator's filter set is the caller's to use again).
                if (Array.Exists(call.MethodBase.GetParameters(), p => p.ParameterType.IsByRef && !p.IsOut))
                    return new ReturnMessage(member(call.InArgs), call.Args, call.Args.Length, call.LogicalCallContext, call);
                return new ReturnMessage(member(call.InArgs), null, 0, call.LogicalCallContext, call);
            }
            if (fallback != null)
            {
                // The fallback gets every argument by position; a ref argument comes back as it left.
                var args = call.Args;
                return new ReturnMessage(fallback((MethodInfo)call.MethodBase, args), args, args.Length, call.LogicalCallContext, call);
            }
            return new ReturnMessage(new NotImplementedException($"{call.MethodBase.DeclaringType.Name}.{call.MethodName}"), call);
        }

        public String TypeName { get; set; }

        public Boolean CanCastTo(Type fromType, Object o) => Array.Exists(interfaces, i => fromType.IsAssignableFrom(i));
    }
}
