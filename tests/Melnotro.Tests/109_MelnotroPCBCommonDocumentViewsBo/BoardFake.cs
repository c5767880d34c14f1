using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Melnotro.Tests.PcbCommonDocumentViews
{
    /// <summary>
    /// One host object that stands for every host interface the board configuration panel asks
    /// for (client, PCB module, document, board, its views, stacks and layers): each listed method
    /// answers through its function; an unlisted one returns this object where it returns an
    /// interface, else its type's default.
    /// </summary>
    internal sealed class BoardFake : RealProxy, System.Runtime.Remoting.IRemotingTypeInfo
    {
        private readonly Dictionary<string, Func<object[], object>> answers;

        private BoardFake(Dictionary<string, Func<object[], object>> answers) : base(typeof(IDisposable))
        {
            this.answers = answers;
        }

        public static T Of<T>(Dictionary<string, Func<object[], object>> answers) => (T)new BoardFake(answers).GetTransparentProxy();

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result;
            if (answers.TryGetValue(call.MethodName, out var answer))
            {
                result = answer(call.InArgs);
            }
            else if (returnType.IsInterface)
            {
                result = GetTransparentProxy();
            }
            else
            {
                result = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            }

            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o) => fromType.IsInterface;
    }
}
