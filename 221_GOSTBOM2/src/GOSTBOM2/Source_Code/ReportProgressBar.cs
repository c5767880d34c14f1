/*
 * Drives the host status bar during report generation. The constructor divides 100 by Steps,
 * rounded up (3 steps give 34 per step), and starts the bar with that step length. Each MakeStep
 * sends state -6 once the incremented count reaches Steps, then sends state -7 as many times as
 * the step length; CloseStatusBar sends -6 directly.
 */
using System;
using System.Windows.Forms;

namespace GOSTBOM2.Source_Code
{
    internal class ReportProgressBar
    {
        DXP.IGUIManager GuiManager;
        DXP.IClient client;
        int Steps;
        int OneStepLength;
        int StepNumber;

        private void Initialization()
        {
            client = DXP.GlobalVars.Client;
            GuiManager = DXP.IClientHelper.GetGUIManager(client);
            GuiManager.StatusBar_SetState(-5, "");

            OneStepLength = (int)Math.Ceiling((100.0 / Steps));
            DXP.Utils.PercentInit("Формирование отчета GOSTBOM", OneStepLength);
        }

        public void MakeStep()
        {
            if (++StepNumber >= Steps)
                GuiManager.StatusBar_SetState(-6, "");
            for (int i = 0; i < OneStepLength; i++)
                GuiManager.StatusBar_SetState(-7, "");
        }

        public void CloseStatusBar()
        {
            GuiManager.StatusBar_SetState(-6, "");
        }

        public ReportProgressBar(int Steps)
        {
            this.Steps = Steps;
            Initialization();
        }
    }
}
