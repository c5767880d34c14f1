/*
 * Process-wide DependencyContainer, built once by the static constructor; only this class can
 * replace it.
 */
using Melnotro.Vcs.Git.InversionOfControl;

namespace Melnotro.Vcs.Git.Contracts
{
    public static class IoC
    {
        public static DependencyContainer Container { get; private set; }

        static IoC()
        {
            Container = new DependencyContainer();
        }
    }
}
