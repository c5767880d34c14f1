using System;
using System.Drawing;
using System.Windows.Forms;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.Common.UI;

/// <summary>
/// A small window that shows what is being done (e.g. "Exporting to PDF...") while the work runs on
/// the calling (UI) thread, and closes when it is done, also when the work throws.
/// </summary>
public class IndefiniteWaitForm : Form
{
    private readonly Action work;

    public IndefiniteWaitForm(string text, Action work, IComponentCompositionService compositionService)
    {
        this.work = work;
        Text = text;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterScreen;
        ControlBox = false;
        ShowInTaskbar = false;
        ClientSize = new Size(320, 80);
        Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
    }

    /// <summary>Shows the window, runs the work and closes the window.</summary>
    public new DialogResult ShowDialog()
    {
        Show();
        Update();
        try
        {
            work?.Invoke();
        }
        finally
        {
            Close();
        }

        return DialogResult.OK;
    }
}
