/*
 * Drives the part list for a schematic symbol preview. LoadPreviewAsync awaits the preview's file
 * path and pattern off the calling thread and stores them as painter info. It then rebuilds Parts
 * by loading the component through the schematic server, counting its parts and destroying the
 * loaded object. After each rebuild, the first part is selected and the count properties are
 * raised. The reload command repeats the rebuild only when a server and painter info exist.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Classes;
using Melnotro.Edp.UI.Classes.IndexToStringConverters;
using Melnotro.Edp.UI.Controls;
using Melnotro.Edp.UI.Utils;
using Rt_Schematic;
using SCH;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.Edp.UI.ViewModels
{
    public class SchSymbolViewModel : NotifyPropertyChangedBase
    {
        private PainterInfo painterInfo;     // the most recent information about what component we should show preview for
        private SchSymbolPartViewModel selectedPart;
        private ObservableCollectionEx<string> selectedPins = null;

        public ObservableCollectionEx<SchSymbolPartViewModel> Parts { get; } = new ObservableCollectionEx<SchSymbolPartViewModel>();

        public SchSymbolViewModel()
        {
            ReloadPartsCommand = new SimpleCommand(ReloadParts);
        }

        /// <summary>
        /// Shows "?" instead of a count when there is no schematic server to load parts from.
        /// </summary>
        public virtual string PartCountDisplay => IsServerAvailable ? Parts.Count.ToString() : "?";
        public bool HasMoreThanOne => Parts.Count > 1;

        public SchSymbolPartViewModel SelectedPart { get => selectedPart; set => SetAndNotifyChangedProperties(ref selectedPart, value, nameof(SelectedPart), nameof(SelectedPartIndex)); }
        /// <summary>
        /// The result is 0 when no part is selected; generated parts start at 1.
        /// </summary>
        public int SelectedPartIndex => SelectedPart?.PartIndex ?? 0;
        public ObservableCollectionEx<string> SelectedPins { get => selectedPins; set => this.Set(ref selectedPins, value); }

        public ICommand ReloadPartsCommand { get; }

        public async Task LoadPreviewAsync(PreviewInfo previewInfo)
        {
            // A null preview leaves the previous painter info and parts unchanged.
            if (previewInfo == null)
                return;
            (string filePath, string pattern) = await Task.Run(() => RetrieveInfoAsync(previewInfo)).ConfigureAwait(true);
            painterInfo = new PainterInfo() { FilePath = filePath, Pattern = pattern };
            FillPartCollection();
        }

        // too bad we can't have async out params
        private static async Task<(string, string)> RetrieveInfoAsync(PreviewInfo previewInfo)
        {
            var filePath = await previewInfo.FilePath.Value.ConfigureAwait(false);
            var pattern = await previewInfo.Pattern.Value.ConfigureAwait(false);
            return (filePath, pattern);
        }

        private bool IsServerAvailable => GlobalVars.SchServer != null;

        private void FillPartCollection()
        {
            DoFillPartCollection();
            SelectedPart = Parts.FirstOrDefault();
            RaisePropertyChanged(nameof(PartCountDisplay));
            RaisePropertyChanged(nameof(HasMoreThanOne));
        }

        protected virtual void DoFillPartCollection()
        {
            if (IsServerAvailable)
            {
                // A null component returns with Parts unchanged, and FillPartCollection still
                // reselects the first of the old parts.
                ISch_Component sch_Component = GlobalVars.SchServer.LoadComponentFromLibraryWrapped(painterInfo.Pattern, painterInfo.FilePath);
                if (sch_Component == null)
                    return;
                try
                {
                    int partCount = sch_Component.GetState_PartCountNoPart0();
                    GenerateParts(partCount);
                }
                finally
                {
                    // Destroying in finally releases the component even when counting or part
                    // generation throws. The local copy is needed because DestroySchObject takes
                    // its argument by ref.
                    ISch_BasicContainer container = sch_Component;
                    GlobalVars.SchServer.DestroySchObject(ref container);
                }
            }
        }

        protected void GenerateParts(int count)
        {
            var converter = MultiPartIndexToStringConverterFactory.Create();
            // PartIndex is stored 1-based, while the converter gets the 0-based index. For count
            // 3, PartIndex runs 1 to 3 and the converter receives 0 to 2.
            var parts = Enumerable.Range(0, count).Select(index => new SchSymbolPartViewModel(new SchPartInfo()
            {
                PainterInfo = painterInfo,
                PartIndex = index + 1,
                PartName = "Part " + converter.Convert(index)
            }));
            Parts.ReplaceAllSuppressChangeEvents(parts);
        }

        private void ReloadParts()
        {
            if (IsServerAvailable && painterInfo != null)
            {
                FillPartCollection();
            }
        }
    }
}
