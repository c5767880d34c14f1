/*
 * Runs a bound command when the attached element is pressed, unless the press lands on a
 * ColorPicker or a BulletCheckBox inside it. Such presses are left to those controls. The command
 * is checked with ActionParameter and, if it may run, executed later on the dispatcher instead of
 * inside the mouse handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Behaviors
{
    public class ShowLayerParametersActionBehaviour : Behavior<UIElement>
    {
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register(nameof(Action), typeof(ICommand), typeof(ShowLayerParametersActionBehaviour),
                new PropertyMetadata((object)null));

        public static readonly DependencyProperty ActionParameterProperty = DependencyProperty.Register(
            nameof(ActionParameter), typeof(object), typeof(ShowLayerParametersActionBehaviour),
            new PropertyMetadata(default(object)));

        public object ActionParameter
        {
            get => GetValue(ActionParameterProperty);
            set => SetValue(ActionParameterProperty, value);
        }

        public ICommand Action
        {
            get => (ICommand)GetValue(ActionProperty);
            set => SetValue(ActionProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseDown += OnPreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= OnPreviewMouseDown;
            base.OnDetaching();
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var isSpecialElement = false;
            var originalSource = e.OriginalSource as FrameworkElement;
            // A press whose source sits, at any template depth, inside a ColorPicker is ignored at
            // once.
            if (originalSource is not null && GetTemplatedParent<ColorPicker>(originalSource) is not null)
            {
                return;
            }

            var position = e.GetPosition((UIElement)sender);
            // Hit testing walks the visuals under the press point. The first hit whose templated
            // parent is a BulletCheckBox or ColorPicker stops the walk and flags the press as
            // special.
            VisualTreeHelper.HitTest(AssociatedObject, null, result =>
            {
                if (result.VisualHit is FrameworkElement element)
                {
                    if (element?.TemplatedParent is BulletCheckBox || element?.TemplatedParent is ColorPicker)
                    {
                        isSpecialElement = true;
                        return HitTestResultBehavior.Stop;
                    }
                }

                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(position));

            if (isSpecialElement)
            {
                return;
            }

            if (Action?.CanExecute(ActionParameter) ?? false)
            {
                // The command is queued with InvokeAsync so it runs after the current mouse input
                // has been processed; the press itself is never marked handled.
                Dispatcher.InvokeAsync(() =>
                {
                    Action.Execute(ActionParameter);
                });
            }
        }

        /// <summary>
        /// Climbs the TemplatedParent links until one of them is a T. It returns null when the
        /// chain ends or reaches a parent that is not a FrameworkElement.
        /// </summary>
        private T GetTemplatedParent<T>(FrameworkElement source) where T : FrameworkElement
        {
            if (source?.TemplatedParent is not DependencyObject parent)
            {
                return null;
            }

            if (parent is T tParent)
            {
                return tParent;
            }

            return GetTemplatedParent<T>(parent as FrameworkElement);
        }
    }
}
