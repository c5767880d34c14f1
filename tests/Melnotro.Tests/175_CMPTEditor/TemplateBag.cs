using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Melnotro.Tests.ComponentTemplateEditor
{
    /// <summary>
    /// The component library server's template objects in memory: SetX stores X and GetX gives it
    /// back (a section or value object not set yet is made on first read); a list keeps what is
    /// added; loading and saving a file keep the path and succeed unless "Fails" is set.
    /// </summary>
    internal sealed class TemplateBag : RealProxy, IRemotingTypeInfo
    {
        private readonly Type type;
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public readonly List<object> Items = new List<object>();

        private TemplateBag(Type type) : base(type) => this.type = type;

        public static T Of<T>() => (T)Make(typeof(T));

        private static object Make(Type type) => new TemplateBag(type).GetTransparentProxy();

        public static TemplateBag Of(object proxy) => (TemplateBag)RemotingServices.GetRealProxy(proxy);

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var name = call.MethodName;
            var args = call.InArgs;
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = null;
            if (name == "Add") Items.Add(args[0]);
            else if (name == "Clear") Items.Clear();
            else if (name == "GetCount") result = Items.Count;
            else if (name == "Get" && args.Length == 1) result = Items[(int)args[0]];
            else if (name.StartsWith("Load") || name.StartsWith("Save")) { Values[name] = args[0]; result = !Values.ContainsKey("Fails"); }
            else if (name.StartsWith("Set") && args.Length == 1) Values[name.Substring(3)] = args[0];
            else if (name.StartsWith("Get") && args.Length == 0)
            {
                var key = name.Substring(3);
                if (!Values.TryGetValue(key, out result) && returnType.IsInterface)
                    Values[key] = result = Make(returnType);
            }
            if (result == null && returnType.IsValueType && returnType != typeof(void))
                result = Activator.CreateInstance(returnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) => fromType.IsAssignableFrom(type);
    }
}
