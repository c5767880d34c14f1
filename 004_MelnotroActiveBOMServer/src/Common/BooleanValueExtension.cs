/*
 * A XAML markup extension that supplies the fixed Boolean passed to its constructor and ignores
 * the service provider.
 */
using System;
using System.Windows.Markup;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class BooleanValueExtension : MarkupExtension
    {
        private readonly Boolean value;

        public BooleanValueExtension(Boolean value)
        {
            this.value = value;
        }

        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            return value;
        }
    }
}
