/*
 * Splits a semicolon-separated harness list into entries, shows the selection dialog through a
 * runner, and stores the chosen harness for GetHarness.
 */
using Autofac;
using SCHInterfaces;
using Melnotro.Sch.SchematicDialogs.UI;
using System;

namespace Melnotro.Sch.SchematicDialogs.Plugin
{
    internal sealed class SelectHarnessDialog : ISelectHarnessDialog
    {
        public SelectHarnessDialog (IContainer container)
        {
            this.container = container;
        }

        public bool Run(string harnessList)
        {
            // Null or empty input returns false without opening a dialog and leaves the previous
            // harness value untouched.
            if (string.IsNullOrEmpty(harnessList))
            {
                return false;
            }

            var harnessLidts = harnessList.Split(';');

            return new SelectHarnessDialogRunner(container)
                .Run(harnessLidts, out harnessValue);
        }

        public string GetHarness()
        {
            return this.harnessValue;
        }

        private readonly IContainer container;
        private string harnessValue = string.Empty;
    }
}
