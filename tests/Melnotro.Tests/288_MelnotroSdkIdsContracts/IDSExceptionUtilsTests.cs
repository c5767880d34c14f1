/*
 * Tests IDSExceptionUtils.WithTypedExceptions and WithTypedExceptionsAsync, which run a delegate
 * and return its value. A FaultException whose code is one of the three identity constants is
 * turned into the matching typed exception, which keeps the fault's reason and code. Any other
 * fault escapes as the very same instance.
 */
using System.ServiceModel;
using Melnotro.Sdk.Ids.Contracts;
using Melnotro.Sdk.Ids.Contracts.Exceptions;
using Xunit;

namespace Melnotro.Tests.SdkIdsContracts
{
    /// <summary>
    /// Identity service faults become typed exceptions by their code; others pass unchanged.
    /// </summary>
    public class IDSExceptionUtilsTests
    {
        /// <summary>
        /// Every fault has the reason "why" and the action "act", so only the code decides the
        /// outcome.
        /// </summary>
        private static FaultException Fault(string code) => new FaultException(new FaultReason("why"), new FaultCode(code), "act");

        [Fact]
        public void Known_fault_codes_become_typed_exceptions_and_others_are_rethrown_as_they_are()
        {
            var credentials = Assert.Throws<IDSClientInvalidCredentialsException>(
                () => IDSExceptionUtils.WithTypedExceptions<int>(() => throw Fault(Constants.Ids.InvalidCredentials)));
            // The typed exception carries the original reason text and code name.
            Assert.Equal(("why", Constants.Ids.InvalidCredentials), (credentials.Reason.ToString(), credentials.Code.Name));
            Assert.Throws<IDSClientInvalidSessionException>(
                () => IDSExceptionUtils.WithTypedExceptions<int>(() => throw Fault(Constants.Ids.UserLoginRequired)));
            Assert.Throws<IDSClientAccessDeniedIpControlException>(
                () => IDSExceptionUtils.WithTypedExceptionsAsync(() => throw Fault(Constants.Ids.AccessDeniedIpControl)).GetAwaiter().GetResult());

            var other = Fault(Constants.Ids.InvalidEmail);
            // Assert.Same proves an unknown code is rethrown as it is, not rewrapped in a new
            // exception.
            Assert.Same(other, Assert.Throws<FaultException>(() => IDSExceptionUtils.WithTypedExceptions<int>(() => throw other)));
            // When the delegate does not throw, its return value passes straight through.
            Assert.Equal(5, IDSExceptionUtils.WithTypedExceptions(() => 5));
        }
    }
}
