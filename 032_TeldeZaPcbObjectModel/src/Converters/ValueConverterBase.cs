/*
 * Each converter implements only the PCB-context overload. The general IComparisonContext overload
 * forwards to it and throws for any other kind of context.
 */
using TeldeZa.Contracts;
using TeldeZa.PcbObjectModel.Context;

namespace TeldeZa.PcbObjectModel.Converters
{
    internal abstract class ValueConverterBase<T> : IValueConverter<T>
    {
        public abstract string ToString(T value, IPcbObjectModelContext context);

        public string ToString(T value, IComparisonContext context)
        {
            if (context is IPcbObjectModelContext pcbContext)
            {
                return this.ToString(value, pcbContext);
            }

            throw new System.Exception("Not supported context for value converters");
        }
    }
}
