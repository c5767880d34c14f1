/*
 * Returns one lazily created InternalOptions, kept in a static field so every factory instance
 * shares it after the first call.
 */
using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    public class InternalOptionsFactory : IInternalOptionsFactory
    {
        static InternalOptions internalOptions;

        public InternalOptionsFactory()
        {
        }

        public IInternalOptions GetInternalOptions()
        {
            return internalOptions ?? (internalOptions = new InternalOptions());
        }
    }
}
