using System;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// A view model of type <typeparamref name="T"/>: an existing one matches when it is a T that
    /// <paramref name="match"/> accepts; <paramref name="create"/> makes a new one.
    /// </summary>
    public class ViewModelCreator<T> : IViewModelCreator where T : class
    {
        private readonly Func<T, bool> match;
        private readonly Func<T> create;

        public ViewModelCreator(Func<T, bool> match, Func<T> create)
        {
            this.match = match ?? throw new ArgumentNullException(nameof(match));
            this.create = create ?? throw new ArgumentNullException(nameof(create));
        }

        public bool Matches(object viewModel) => viewModel is T typed && match(typed);

        public object Create() => create();
    }
}
