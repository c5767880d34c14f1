/*
 * Works as a clipboard for moving or duplicating a wave or a whole plot between charts. Copy and
 * Cut act on the chart's active wave if there is one, and on its active plot otherwise. Copy
 * stores a replica, while Cut stores the original object and removes it from the chart. Either
 * way, the source waves it depends on are gathered into WaveList and Status records what is held.
 * Paste dispatches on Status: it moves the gathered source waves into the target chart, renaming
 * any clashes when the target is a different chart, then attaches the wave or plot. Paste ends
 * with Clear, so each cut or copy can be pasted only once.
 */
using SDFInterfaces;

namespace SimView
{
    public class TCutContainer
    {
        public IChart ParentChart { get; set; }
        public IPlottedWave CutWave { get; set; }
        public IPlot CutPlot { get; set; }
        public TSourceWaveList WaveList { get; set; }
        /// <summary>
        /// Stays csEmpty until a cut or copy succeeds; Clear resets it to csEmpty.
        /// </summary>
        private TCutStatus status;

        public TCutContainer()
        {
            ParentChart = null;
            WaveList = new TSourceWaveList();
            CutWave = null;
            CutPlot = null;
            status = TCutStatus.csEmpty;
        }
        /// <summary>
        /// Does nothing without an active wave; otherwise Clear first discards anything held
        /// before.
        /// </summary>
        private void DoCopyWave(IChart argChart)
        {
            if (argChart.GetProperty_ActiveWave() == null)
                return;
            Clear();
            ParentChart = argChart;
            // Stores a replica, so the chart keeps its own wave untouched.
            CutWave = argChart.GetProperty_ActiveWave().Replicate();
            // Fills WaveList with the source waves this plotted wave draws from, so they can be
            // added to the target chart on paste.
            argChart.GetProperty_ActiveWave().CreateSourceList(WaveList);
            status = TCutStatus.csCopyWave;
        }
        private void DoCutWave(IChart argChart)
        {
            if (argChart.GetProperty_ActiveWave() == null)
                return;
            Clear();
            ParentChart = argChart;
            // Keeps the original wave object, which is then hidden in this chart rather than
            // replicated.
            CutWave = argChart.GetProperty_ActiveWave();
            argChart.GetProperty_ActiveWave().CreateSourceList(WaveList);
            argChart.HideWave(argChart.GetProperty_ActiveWave());
            // Removes the active plot when it is partial, has no wave left after the hide and has
            // exactly one axis, so cutting a wave leaves no empty plot behind.
            if (argChart.GetProperty_ActivePlot().GetProperty_IsPartial() && argChart.GetProperty_ActivePlot().GetProperty_FirstWave() == null && argChart.GetProperty_ActivePlot().GetProperty_AxisCount() == 1)
                argChart.RemovePlot(argChart.GetProperty_ActivePlot());
            argChart.GetProperty_Parent().GetProperty_ViewManager().UpdatePanelControls();
            argChart.GetProperty_Parent().GetProperty_ViewManager().InvalidateWindows();
            status = TCutStatus.csCutWave;
        }
        private void DoPasteWave(IChart argChart)
        {

            var bSameChart = ParentChart == argChart;
            // Walks backwards because entries are deleted by index inside the loop.
            for (var i = WaveList.Count - 1; i >= 0; i--)
            {
                int j = 1;
                string oldName = WaveList[i].GetProperty_Name();
                // Runs only when the target is a different chart. It calls NameChange with 1, 2, 3
                // and so on until the name is no longer in use there.
                while (!bSameChart && (argChart.GetProperty_SourceWaveByName(WaveList[i].GetProperty_Name()) != null))
                {
                    WaveList[i].NameChange(j);
                    j++;
                }
                // A j other than 1 means the source was renamed, so the wave's reference is moved
                // from the old name to the new one.
                if (j != 1)
                    CutWave.SourceChange(oldName, WaveList[i].GetProperty_Name());
                // A different chart always takes the source. The same chart takes it only if no
                // source of that name exists there. Added entries leave WaveList, so only the
                // skipped duplicates remain for Clear.
                if (!bSameChart || (argChart.GetProperty_SourceWaveByName(WaveList[i].GetProperty_Name()) == null))
                {
                    argChart.AddSourceWave(WaveList[i]);
                    WaveList.Delete(i);
                }
            }
            CutWave.SetProperty_ParentChart(argChart);
            argChart.ShowWave(CutWave, false, false, true);
            UpdateSimDataPanel(argChart);
            CutWave = null;
            Clear();
        }
        private void DoCopyPlot(IChart argChart)
        {
            if (argChart.GetProperty_ActivePlot() == null)
                return;
            Clear();
            ParentChart = argChart;
            CutPlot = argChart.GetProperty_ActivePlot().Replicate();
            // The replica is marked as not partial.
            CutPlot.SetProperty_IsPartial(false);
            // Sources are gathered from every wave in the plot's full wave list, not just one
            // wave.
            IPlottedWaveList lwList = argChart.GetProperty_ActivePlot().GetFullWaveList();
            for (int i = 0; i < lwList.GetCount(); i++)
                lwList.GetProperty_PlottedWave(i).CreateSourceList(WaveList);
            status = TCutStatus.csCopyPlot;
        }

        private void DoCutPlot(IChart argChart)
        {
            if (argChart.GetProperty_ActivePlot() == null)
                return;
            Clear();
            ParentChart = argChart;
            CutPlot = argChart.GetProperty_ActivePlot();
            IPlottedWaveList lwList = argChart.GetProperty_ActivePlot().GetFullWaveList();
            for (int i = 0; i < lwList.GetCount(); i++)
                lwList.GetProperty_PlottedWave(i).CreateSourceList(WaveList);
            argChart.RemovePlot(argChart.GetProperty_ActivePlot());
            argChart.GetProperty_Parent().GetProperty_ViewManager().InvalidateWindows();
            // Unlike the wave cut, a plot cut marks the document modified right away.
            argChart.GetProperty_Parent().SetProperty_Modified(true);
            Status = TCutStatus.csCutPlot;
        }
        private void DoPastePlot(IChart argChart)
        {

            var bSameChart = ParentChart == argChart;
            var lwList = CutPlot.GetFullWaveList();
            for (var i = WaveList.Count - 1; i >= 0; i--)
            {
                int j = 1;
                string oldName = WaveList[i].GetProperty_Name();
                while (!bSameChart && (argChart.GetProperty_SourceWaveByName(WaveList[i].GetProperty_Name()) != null))
                {
                    WaveList[i].NameChange(j);
                    j++;
                }
                if (j != 1)
                {
                    // j is reused here as a wave index. After a rename, every wave in the plot has
                    // its reference moved from the old name to the new one.
                    j = 0;
                    while (j < lwList.GetCount())
                    {
                        lwList.GetProperty_PlottedWave(j).SourceChange(oldName, WaveList[i].GetProperty_Name());
                        j++;
                    }
                }
                if (!bSameChart || (argChart.GetProperty_SourceWaveByName(WaveList[i].GetProperty_Name()) == null))
                {
                    argChart.AddSourceWave(WaveList[i]);
                    WaveList.Delete(i);
                }
            }
            argChart.AddPlot(CutPlot);
            CutPlot.SetProperty_ParentChart(argChart);
            argChart.SetProperty_ActivePlot(CutPlot);
            // If the chart had no top plot, scrolling starts at the pasted plot.
            if (argChart.GetProperty_TopPlot() == null)
                argChart.SetProperty_TopIndex(argChart.GetProperty_PlotIndexByPlot(CutPlot));
            UpdateSimDataPanel(argChart);
            CutPlot = null;
            Clear();
        }
        private void UpdateSimDataPanel(IChart argChart)
        {
            // The views are notified only when the parent's server window supports
            // IServerDocument; otherwise the panel is not refreshed here.
            if (Utils.Supports(argChart.GetProperty_Parent().GetProperty_ServerWindow(), out RT_ClientServerInterface.IServerDocument ServerDoc))
                ServerDoc.NotifyViews(new TViewNotification_NoParameter(Rt_SimView.ViewNotificationCodes.UpdatePanelControls));
        }
        public void Clear()
        {
            ParentChart = null;
            WaveList.Clear();
            CutWave = null;
            CutPlot = null;
            status = TCutStatus.csEmpty;
        }
        public void Copy(IChart argChart)
        {
            // An active wave takes priority, so a plot is copied only when no wave is active.
            if (argChart.GetProperty_ActiveWave() != null)
            {
                DoCopyWave(argChart);
                return;
            }
            if (argChart.GetProperty_ActivePlot() != null)
                DoCopyPlot(argChart);
        }
        public void Cut(IChart argChart)
        {
            if (argChart.GetProperty_ActiveWave() != null)
            {
                DoCutWave(argChart);

                return;
            }
            if (argChart.GetProperty_ActivePlot() != null)

            DoCutPlot(argChart);
        }
        public void Paste(IChart argChart)
        {
            if (Status == TCutStatus.csEmpty)
                return;
            // Taken before pasting, so a chart that was empty gets its initial X grid once content
            // arrives.
            bool bResize = argChart.GetProperty_PlottedWaveCount() == 0;
            if (Status == TCutStatus.csCutWave || Status == TCutStatus.csCopyWave)
                DoPasteWave(argChart);
            else if (Status == TCutStatus.csCutPlot || Status == TCutStatus.csCopyPlot)

                DoPastePlot(argChart);
            if (bResize)

                argChart.SetState_InitialGridX();
            // After any paste, the windows are redrawn, the panel controls are refreshed and the
            // document is marked modified.
            argChart.GetProperty_Parent().GetProperty_ViewManager().InvalidateWindows();
            argChart.GetProperty_Parent().GetProperty_ViewManager().UpdatePanelControls();
            argChart.GetProperty_Parent().SetProperty_Modified(true);
        }
        /// <summary>
        /// Adds the stored plot as it is. It moves no source waves and renames nothing, and it
        /// skips the redraw and the modified flag that Paste performs.
        /// </summary>
        public void Paste_NoModifyPlot(IChart argChart)
        {

            if (Status == TCutStatus.csEmpty)

                return;
            bool bResize = argChart.GetProperty_PlottedWaveCount() == 0;
            argChart.AddPlot(CutPlot);
            CutPlot.SetProperty_ParentChart(argChart);
            argChart.SetProperty_ActivePlot(CutPlot);
            if (argChart.GetProperty_TopPlot() == null)
                argChart.SetProperty_TopIndex(argChart.GetProperty_PlotIndexByPlot(CutPlot));
            CutPlot = null;
            Clear();
            if (bResize)

                argChart.SetState_InitialGridX();
        }
        public TCutStatus Status { get => status; set => status = value; }
    }
}
