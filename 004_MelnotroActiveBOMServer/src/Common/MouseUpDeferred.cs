/*
 * Runs an action at once when the left mouse button is up; otherwise it polls every 50 ms on the
 * application's dispatcher at input priority and runs the action after the button is released.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Melnotro.ActiveBOM.Server.Common
{
    class MouseUpDeferred
    {
        public void Do(Action action)
        {
            var isButtonDown = Mouse.LeftButton == MouseButtonState.Pressed;

            if (isButtonDown)
            {
                EventHandler handler = (s, a) =>
                {
                    if (Mouse.LeftButton == MouseButtonState.Pressed)
                        return;

                    ((DispatcherTimer)s).Stop();
                    // The timer is stopped first, so later ticks cannot run the action again.
                    action();
                };

                var timer = new DispatcherTimer(TimeSpan.FromMilliseconds(50), DispatcherPriority.Input, handler, Application.Current.Dispatcher);
                timer.Start();
            }
            else
            {
                action();
            }
        }
    }
}
