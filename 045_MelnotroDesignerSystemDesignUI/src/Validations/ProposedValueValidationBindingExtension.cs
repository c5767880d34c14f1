/*
 * Markup extension that wraps a Binding. When applied to a real element, it first adds a
 * ProposedValueErrorValidationRule tied to that element and property, then returns the wrapped
 * binding's own ProvideValue result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.Designer.SystemDesign.UI.Validations
{
    public sealed class ProposedValueValidationBindingExtension : MarkupExtension
    {
        private readonly Binding binding;

        public ProposedValueValidationBindingExtension(Binding binding)
        {
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            this.binding = binding;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (serviceProvider?.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget targetProvider)
            {
                // In a template the target is a shared placeholder, no element: the extension is kept
                // and provided again for each element the template makes.
                if (!(targetProvider.TargetObject is DependencyObject))
                {
                    return this;
                }

                // Every provision adds one more rule to the same Binding. Many elements from one
                // template therefore leave one rule each in the shared collection.
                binding.ValidationRules.Add(
                    new ProposedValueErrorValidationRule(
                        targetProvider.TargetObject as DependencyObject,
                        targetProvider.TargetProperty as DependencyProperty));
            }

            // When no IProvideValueTarget is available, no rule is added and the plain binding
            // result is returned.
            return binding.ProvideValue(serviceProvider);
        }
    }
}
