/*
 * Generic class holding a single object-to-object delegate, fixed at construction in a readonly
 * field.
 */
using System;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels
{
    internal class RelayCommand<T>
    {
        private readonly Func<object, object> p;

        public RelayCommand(Func<object, object> p)
        {
            this.p = p;
        }
    }
}
