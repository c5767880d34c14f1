/*
 * Shows a live preview of a schematic component built from the current PinsInfo parameter. Each
 * new PinsInfo makes RefreshPreview write a temporary SchLib through PreviewComponentManager. The
 * first one has no delay and later ones get DelayMs. On success it switches back to the captured
 * dispatcher, loads the file into the SCH component painter embedded in PreviewHost, then deletes
 * the file in the background. The painter is created lazily the first time it is shown. Zoom
 * commands and ZoomFactor keep the panel and bindings in step.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Xpf;
using DXP;
using EDP;
using SchLibGenerationTool.Common;
using SchLibGenerationTool.Common.SchLib;
using SchLibGenerationTool.Controls;
using SchLibGenerationTool.Model;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace SchLibGenerationTool.ViewModel
{
    internal class PreviewViewModel : ViewModelBase, ISupportParameter
    {
        /// <summary>
        /// Name of the component written into the temporary library; ShowPreview loads it by this
        /// same name.
        /// </summary>
        private const string PreviewCompName = "test";
        /// <summary>
        /// Delay passed to the manager for every refresh after the first one.
        /// </summary>
        private const int DelayMs = 250;
        private Rt_Schematic.IComponentPainterView componentPainterView;
        private readonly PreviewComponentManager previewComponentManager = new();
        /// <summary>
        /// Lets the first PinsInfo render at once instead of waiting for DelayMs.
        /// </summary>
        private bool isShownFirstTime = true;

        public PreviewViewModel()
        {

            PreviewHost = new ZoomPanel(){ BackColor = GetBackgroundColor().ToDrawingColor() };
        }

        public ZoomPanel PreviewHost { get; }

        private Color GetBackgroundColor()
        {
            var dict = new ResourceDictionary()
            {
                Source = new System.Uri("/SchLibGenerationTool;component/WpfView/Themes/Generic.xaml",
                    System.UriKind.RelativeOrAbsolute)
            };

            // Requires PreviewBackgroundBrush in Generic.xaml to be a SolidColorBrush.
            return (dict["PreviewBackgroundBrush"] as SolidColorBrush).Color;
        }

        protected override void OnParameterChanged(object parameter)
        {
            // Parameters of any other type do not trigger a preview.
            if (parameter is PinsInfo)
            {
                if (isShownFirstTime)
                {
                    RefreshPreview();
                    isShownFirstTime = false;
                }
                else
                {
                    RefreshPreview(DelayMs);
                }
            }
        }

        /// <summary>
        /// A null result is not cached, so creation is tried again on the next access.
        /// </summary>
        private Rt_Schematic.IComponentPainterView ComponentPainterView => componentPainterView ?? (componentPainterView = GetComponentPainterView());

        private Rt_Schematic.IComponentPainterView GetComponentPainterView()
        {
            try
            {
                // Both servers are started before SchServer is read; a null server or model type
                // manager yields null and no preview.
                DXP.GlobalVars.Client.StartServer("SCH");
                DXP.GlobalVars.Client.StartServer("IntegratedLibrary");
                var schServer = SCH.GlobalVars.SchServer;
                if (schServer == null) return null;
                if (EDP.Utils.LoadModelTypeManager() == null) return null;
                var componentPainter = schServer.CreateComponentPainter() as IExternalForm;
                // Embeds the painter's external form in the ZoomPanel's control.
                new ExternalFormComponent(()=> PreviewHost.GetControl).SetExternalForm(componentPainter);

                return componentPainter as Rt_Schematic.IComponentPainterView;
            }
            catch (Exception ex)
            {
                LogWriter.Error(ex);
            }

            return null;
        }


        [Command]
        public void ZoomIn()
        {
            PreviewHost.ZoomIn();
            RaisePropertyChanged(nameof(ZoomFactor));
            PreviewHost.Focus();
        }

        [Command]
        public void ZoomOut()
        {
            PreviewHost.ZoomOut();
            RaisePropertyChanged(nameof(ZoomFactor));
            PreviewHost.Focus();
        }

        public int ZoomFactor
        {
            // Exposed in tenths as an integer: a panel factor of 1.57 becomes 15, because the cast
            // truncates.
            get => (int)(PreviewHost.ZoomFactor * 10);
            set
            {
                // Skipping equal values avoids redundant change notifications when the binding
                // writes back.
                if (value / 10f != PreviewHost.ZoomFactor)
                {
                    PreviewHost.ZoomFactor = value / 10f;
                    RaisePropertyChanged();
                }
            }
        }

        public void RefreshPreview(int delay = 0)
        {
            try
            {
                var pinsInfo = Parameter as PinsInfo;
                // A fresh GUID name per refresh keeps overlapping refreshes from writing the same
                // file.
                var previewCompPath = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.SchLib");
                // Captured on the calling UI thread because the continuation runs off it, and
                // ShowPreview touches UI objects.
                var dispatcher = Dispatcher.CurrentDispatcher;
                previewComponentManager.CreatePreviewComponentAsync(pinsInfo, previewCompPath, PreviewCompName, delay)
                    .ContinueWith(x =>
                    {
                        // Only a successful build is shown; otherwise the previous preview stays.
                        if (x.Result)
                        {
                            dispatcher.Invoke(() => ShowPreview(previewCompPath));
                        }
                    });
            }
            catch (Exception ex)
            {
                LogWriter.Error(ex);
            }
        }

        private void ShowPreview(string previewCompPath)
        {
            if (ComponentPainterView == null || !File.Exists(previewCompPath)) return;
            ComponentPainterView.SetComponent(PreviewCompName, previewCompPath, 1, true);
            PreviewHost.Refresh();
            RaisePropertyChanged(nameof(PreviewHost));
            // The delete runs after SetComponent has read the file; a failed delete is logged and
            // leaves the file in the temp folder.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    File.Delete(previewCompPath);
                }
                catch (Exception ex)
                {
                    LogWriter.Error(ex);
                }
            });
        }
    }
}
