/*
 * Starts the action on a task and blocks the calling thread, polling once per interval. On each
 * poll it advances the host's progress by one step, up to 100 steps, and finally adds the
 * remaining steps so the total reaches 100.
 */
using DXP;
using System;
using System.Threading;
using System.Windows.Threading;

namespace CSharpPlugin.FormsHelper.UI
{
    class FakeProgressBar
    {
        int stepsPassed;
        public FakeProgressBar()
        {
            stepsPassed = 0;
        }
        public void Start(Action action, int stepIntervalMilliseconds)
        {
            var asyncOps = new System.Threading.Tasks.Task(() => action());
            asyncOps.Start();

            // Example: with a 50 ms interval and an action that takes about one second, around 20
            // steps pass, and the final call then adds the remaining 80.
            while (asyncOps.IsCompleted == false)
            {
                Thread.Sleep(stepIntervalMilliseconds);
                if (stepsPassed < 100)
                { 
                    DXP.Utils.PercentUpdate();
                    stepsPassed++;
                }
            }
            DXP.Utils.PercentUpdateByNumber(100 - stepsPassed);
        }
    }
}
