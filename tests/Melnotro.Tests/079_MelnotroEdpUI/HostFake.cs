using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Melnotro.Tests.EdpUI
{
    /// <summary>
    /// A host interface answered by name: the test gives what each called member returns, so a
    /// fake needs only the members the code under test calls (the rest throw).
    /// </summary>
    internal sealed class HostFake<T> : RealProxy where T : class
    {
        private readonly Func<string, object[], object> answer;

        private HostFake(Func<string, object[], object> answer) : base(typeof(T))
        {
            this.answer = answer;
        }

        public static T Of(Func<string, object[], object> answer) => (T)new HostFake<T>(answer).GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            try
            {
                return new ReturnMessage(answer(call.MethodName, call.InArgs), null, 0, call.LogicalCallContext, call);
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex, call);
            }
        }
    }
}
