using System;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using SDKImporter.UI;

namespace SDKImporter.Zuken.CR5000
{
    /// <summary>
    /// The wizard's members no file held, written from the form's designer and callers: the option
    /// pages' numbers, the check boxes that enable their names boxes, the log and project trees'
    /// display, the form's activation, and the progress bars the loading and import report on.
    /// </summary>
    public partial class ImporterWizardForm_Zuken_CR5000 : ImporterWizardForm
    {
        /// <summary>The option pages ReadPCBAndSchematicOptions fills (1 schematic, 2 PCB).</summary>
        private static class PCAndSCHSpace
        {
            public const int Schematics = 1;
            public const int PCB = 2;
        }

        private void CheckBox_RecognizePowerPorts_CheckStateChanged(object sender, EventArgs e)
        {
            textBox_PowerPortsNames.Enabled = checkBox_RecognizePowerPorts.Checked;
        }

        /// <summary>
        /// The probes' and the template components' check boxes both come here: each enables its
        /// own names box.
        /// </summary>
        private void CheckBox_RecognizeProbes_CheckStateChanged(object sender, EventArgs e)
        {
            if (sender == checkBox_HandleTemplateComps)
                textBox_TemplateCompNames.Enabled = checkBox_HandleTemplateComps.Checked;
            else
                textBox_ProbesNames.Enabled = checkBox_RecognizeProbes.Checked;
        }

        private void CheckBox_RecognizeCommonLib_CheckStateChanged(object sender, EventArgs e)
        {
            textBox_LibraryName.Enabled = checkBox_UseCommonLibName.Checked;
        }

        private void CheckBox_FixPlusMinus_CheckStateChanged(object sender, EventArgs e)
        {
            textBox_PMCharsATLayers.Enabled = checkBox_FixPMChars.Checked;
        }

        /// <summary>Back on the form, its buttons follow the current step again.</summary>
        private void ImporterWizardForm_Zuken_CR5000_Activated(object sender, EventArgs e)
        {
            if (WizardController != null)
                UpdateWizardControls();
        }

        /// <summary>Leaving the form commits what is being edited in it.</summary>
        private void ImporterWizardForm_Zuken_CR5000_Deactivate(object sender, EventArgs e)
        {
            Validate();
        }

        /// <summary>Error lines of the log are shown on the error colour.</summary>
        private void TreeList_Log_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Tag is LogReport.LogText logText && logText.TextType == TLogTextType.eLogTextType_Error)
            {
                e.Appearance.BackColor = Melnotro.Controls.Style.ErrorFillColor;
            }
        }

        /// <summary>A document's source and destination are shown by their file names.</summary>
        private void TreeList_Project_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            if (e.Node.Level > 0 && e.Value is string path)
            {
                e.Value = Path.GetFileName(path);
            }
        }

        /// <summary>
        /// A status the loading and import report on, shown on a label and a progress bar: the
        /// first text on the label, the ticks on the bar.
        /// </summary>
        private class ProgressBarHandler : RT_Importer.IHandler_Status
        {
            private readonly LabelControl label;
            private readonly ProgressBarControl progressBar;
            private readonly string[] texts = new string[3];
            private readonly System.Collections.Generic.Stack<string[]> pushed = new System.Collections.Generic.Stack<string[]>();

            public ProgressBarHandler(LabelControl label, ProgressBarControl progressBar)
            {
                this.label = label;
                this.progressBar = progressBar;
            }

            public string Get_StatusText1() => texts[0];
            public string Get_StatusText2() => texts[1];
            public string Get_StatusText3() => texts[2];

            public void Set_StatusText1(string argValue)
            {
                texts[0] = argValue;
                label.Text = argValue;
                label.Refresh();
            }

            public void Set_StatusText2(string argValue) => texts[1] = argValue;
            public void Set_StatusText3(string argValue) => texts[2] = argValue;

            public void PushStatusText() => pushed.Push((string[])texts.Clone());

            public void PopStatusText()
            {
                if (pushed.Count == 0)
                    return;
                var previous = pushed.Pop();
                Set_StatusText1(previous[0]);
                texts[1] = previous[1];
                texts[2] = previous[2];
            }

            public void PercentBegin(int argTotalTicks)
            {
                progressBar.Properties.Minimum = 0;
                progressBar.Properties.Maximum = Math.Max(1, argTotalTicks);
                progressBar.Position = 0;
            }

            public void PercentInc(int argTicks)
            {
                progressBar.Position += argTicks;
                progressBar.Refresh();
            }

            public void PercentEnd() => progressBar.Position = progressBar.Properties.Maximum;
        }
    }
}
