using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.Infrastructure.Wpf.Extensions
{
    public static class ViewModelCollectionExtensions
    {
        /// <summary>
        /// Brings a collection of view models in line with the source (as
        /// <see cref="CollectionExtensions.SynchronizeWith{TSrc,TDst}(ICollection{TDst},IEnumerable{TSrc},Func{TSrc,TDst,bool},Func{TSrc,TDst},Action{TDst},Action{TSrc,TDst},Action{TDst},Action{ICollection{TDst}},Action{ICollection{TDst}},Action{ICollection{TDst}})"/>):
        /// the view models that stand for a source item are kept, the others removed and disposed,
        /// new ones made by <paramref name="createFunc"/> and initialized. Returns whether the
        /// collection changed.
        /// </summary>
        public static bool SynchronizeVMWith<TSrc, TDst>(this ICollection<TDst> target, IEnumerable<TSrc> source,
            Func<TSrc, TDst, bool> comparisonFunc, Func<TSrc, TDst> createFunc)
        {
            return target.SynchronizeWith(source, comparisonFunc,
                item =>
                {
                    var viewModel = createFunc(item);
                    (viewModel as ViewModelBase)?.Initialize();
                    return viewModel;
                },
                onRemove: viewModel => (viewModel as IDisposable)?.Dispose());
        }
    }
}
