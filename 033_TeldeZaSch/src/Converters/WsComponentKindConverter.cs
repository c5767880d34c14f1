/*
 * Turns a component kind into display text via the RT_Workspace Consts.cComponentKinds table; the
 * context is unused.
 */
using TeldeZa.Contracts;
using RT_Workspace;

namespace TeldeZa.Sch.Converters
{
    internal class WsComponentKindConverter : IValueConverter<TComponentKind>
    {
        string IValueConverter<TComponentKind>.ToString(TComponentKind value, IComparisonContext context)
        {
            return Consts.cComponentKinds[value];
        }
    }
}
