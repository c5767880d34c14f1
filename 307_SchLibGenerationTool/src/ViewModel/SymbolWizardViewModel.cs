 /*
  * View model for a wizard that edits a grid of schematic pins and hands them to SchLibManager to
  * place as a symbol. Pins load lazily on first read of Pins, either from the existing component
  * or as fresh numbered pins. Each edit builds a working copy of the pins and passes a
  * recalculation to FillPins: pin count, layout style, paste, clear, move up and move down all
  * work this way. FillPins swaps the collection contents, syncs PinNumber and raises PreviewInfo.
  * Placement marks the wizard as placed, so closing skips the save prompt, and it may close the
  * dialog through the IClosable service.
  */
 using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Xpf.Grid;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

using DXP;

using SchLibGenerationTool.Common;
using SchLibGenerationTool.Common.Raters;
using SchLibGenerationTool.Common.SchLib;
using SchLibGenerationTool.Import;
using SchLibGenerationTool.Import.ViewModel;
using SchLibGenerationTool.Model;
using SchLibGenerationTool.Properties;
using SchLibGenerationTool.WpfView;

namespace SchLibGenerationTool.ViewModel
{
    /// <summary>
    /// Methods marked [Command] are exposed to the view as commands by DevExpress POCO view models,
    /// and a Can… property next to a method acts as that command's can-execute check.
    /// </summary>
    public class SymbolWizardViewModel : ViewModelBase
    {
        private readonly List<PinLayoutStyles> pinLayoutStyleList;
        /// <summary>
        /// Count of PinProperty values: a pasted line with more values than this fails, and a
        /// single selected cell lets pasting reach this column.
        /// </summary>
        private readonly int maxColumns;
        private readonly SchLibManager schLibManager;
        private bool isBusy;
        private PinLayoutStyles selectedPinLayoutStyle;
        private List<Pin> selectedPins;
        private List<Cell> selectedCells;

        /// <summary>
        /// Backing list for Pins, created on first read of Pins from LoadPins.
        /// </summary>
        private RangeObservableCollection<Pin> pins;
        private PinSortingProvider sortingProvider;
        /// <summary>
        /// True only while LoadPins pushes the loaded count and style into their properties. It
        /// stops their setters from recalculating against Pins while the pins field is still null,
        /// which would call LoadPins again.
        /// </summary>
        private bool isLoading;

        private string fileName;
        private bool isContinueEditingAfterPlace;
        private bool isPlaced;
        private bool isVaultManaged;

        /// <summary>
        /// Resolved anew on each access; Place calls Close(true) on it.
        /// </summary>
        private IClosable DialogService { get { return GetService<IClosable>(); } }

        private readonly object locked = new object();
        /// <summary>
        /// Default pin count, used only when no existing component pins are found.
        /// </summary>
        private int pinNumber = 4;
        private bool useGroups = true;

        /// <summary>
        /// RefreshPreview only raises PreviewInfo; reading PreviewInfo goes through Pins, which
        /// loads the pins on first access.
        /// </summary>
        public SymbolWizardViewModel()
        {
            pinLayoutStyleList = Enum.GetValues(typeof(PinLayoutStyles)).Cast<PinLayoutStyles>().ToList();
            schLibManager = new SchLibManager();
            sortingProvider = new PinSortingProvider();
            maxColumns = Enum.GetValues(typeof(PinProperty)).Length;

            RefreshPreview();
        }

        public SymbolWizardViewModel(bool isVaultManaged) : this()
        {
            this.isVaultManaged = isVaultManaged;
        }

        /// <summary>
        /// Chains to the vault-managed constructor. A non-empty fileName makes IsGenerateToFile
        /// true, which changes the closing prompt and is passed to placement. A null pinNumber
        /// keeps the default of 4. The field is set directly, so no recalculation runs here.
        /// </summary>
        public SymbolWizardViewModel(string fileName, int? pinNumber) : this(true)
        {
            this.fileName = fileName;
            if (pinNumber != null)
            {
                this.pinNumber = pinNumber.Value;
            }
        }

        #region Props

        /// <summary>
        /// Negative values are clamped to 0 after the change check; for example, setting -3 stores
        /// 0. Outside loading, each change resizes the pin list through RecalcByPinNumber.
        /// </summary>
        public int PinNumber
        {
            get { return pinNumber; }
            set
            {
                if (pinNumber != value)
                {
                    pinNumber = value;
                    if (pinNumber < 0)
                    {
                        pinNumber = 0;
                    }

                    RaisePropertyChanged("PinNumber");

                    if (isLoading)
                    {
                        return;
                    }
                    RecalcByPinNumber();
                }
            }
        }

        public bool UseGroups
        {
            get { return useGroups; }
            set
            {
                if (useGroups != value)
                {
                    useGroups = value;
                    RaisePropertyChanged("UseGroups");
                }
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy != value)
                {
                    isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Outside loading, a change reassigns pin sides with the new style, except that Manual
        /// leaves sides as they are.
        /// </summary>
        public PinLayoutStyles SelectedPinLayoutStyle
        {
            get { return selectedPinLayoutStyle; }
            set
            {
                if (selectedPinLayoutStyle != value)
                {
                    selectedPinLayoutStyle = value;
                    RaisePropertyChanged("SelectedPinLayoutStyle");

                    if (isLoading)
                    {
                        return;
                    }
                    RecalcBySide();
                }
            }
        }

        /// <summary>
        /// Created on first read and returned by reference, so whoever fills it and MoveUp/MoveDown
        /// share one list.
        /// </summary>
        public List<Pin> SelectedPins
        {
            get { return selectedPins ?? (selectedPins = new List<Pin>()); }
        }

        public List<Cell> SelectedCells
        {
            get { return selectedCells ?? (selectedCells = new List<Cell>()); }
            set
            {
                selectedCells = value;
                RaisePropertyChanged("SelectedCells");
            }
        }

        /// <summary>
        /// The setter also writes PinNumber. Because the count then matches Pins.Count,
        /// RecalcByPinNumber returns without doing anything.
        /// </summary>
        public RangeObservableCollection<Pin> Pins
        {
            get { return pins ?? (pins = new RangeObservableCollection<Pin>(LoadPins())); }
            private set
            {
                pins = value;
                RaisePropertyChanged("Pins");
                PinNumber = pins == null ? 0 : pins.Count;
                RefreshPreview();
            }
        }

        public bool IsVaultManaged
        {
            get { return isVaultManaged; }
        }
        public bool IsGenerateToFile
        {
            get { return !string.IsNullOrEmpty(fileName); }
        }

        public bool IsContinueEditingAfterPlace
        {
            get { return isContinueEditingAfterPlace; }
            set
            {
                if (value == isContinueEditingAfterPlace)
                {
                    return;
                }
                isContinueEditingAfterPlace = value;
                RaisePropertyChanged("IsContinueEditingAfterPlace");
            }
        }

        #endregion

        /// <summary>
        /// A fresh PinsInfo is built on each read. Its Pins is a new list holding the same Pin
        /// objects.
        /// </summary>
        public PinsInfo PreviewInfo
        {
            get
            {
                return new PinsInfo
                {
                    Pins = Pins.ToList(),
                    PinLayoutStyle = SelectedPinLayoutStyle,
                    UseGroups = UseGroups
                };
            }
        }

        [Command]
        public void RefreshPreview()
        {
            RaisePropertyChanged("PreviewInfo");
        }

        /// <summary>
        /// Hand-editing the Side column switches to Manual, and RecalcBySide skips Manual. That way
        /// an automatic style does not overwrite the edit.
        /// </summary>
        [Command]
        public void CellValueChanged(CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "Side")
            {
                SelectedPinLayoutStyle = PinLayoutStyles.Manual;
            }
        }

        /// <summary>
        /// Uses the first added item of the selector. Leaving Manual for an automatic style would
        /// recompute every side, so the user is asked first. On No, the old value is raised again
        /// so the selector shows it once more.
        /// </summary>
        [Command]
        public void PinLayoutStyleChanged(SelectionChangedEventArgs e)
        {
            var selectedStyle = (PinLayoutStyles)e.AddedItems[0];
            if (selectedStyle == SelectedPinLayoutStyle)
            {
                return;
            }

            if (PinLayoutStyles.Manual.Equals(SelectedPinLayoutStyle) &&
                  !PinLayoutStyles.Manual.Equals(selectedStyle) && 
                  Dialogs.ConfirmNoYes(Resources.SymbolWizardForm_DoYouWantToChangePinLayoutStyle) == MessageBoxResult.No)
            {
                RaisePropertyChanged("SelectedPinLayoutStyle");
                return;
            }

            SelectedPinLayoutStyle = selectedStyle;
        }

        /// <summary>
        /// PlaceSymbol and PlaceNewSymbol both report "Component" to analytics and differ only in
        /// placement mode; PlaceNewPart reports "Part".
        /// </summary>
        [Command]
        public void PlaceSymbol()
        {
            ReportPlaceStatistic("Component");
            Place(PlacementMode.ExistingComponent);
        }

        [Command]
        public void PlaceNewSymbol()
        {
            ReportPlaceStatistic("Component");
            Place(PlacementMode.NewComponent);
        }

        [Command]
        public void PlaceNewPart()
        {
            ReportPlaceStatistic("Part");
            Place(PlacementMode.NewPart);
        }
        
        /// <summary>
        /// Only the ExistingComponent mode asks for confirmation, and only when the current part
        /// already holds something. isPlaced is set so that DialogClosing lets the window close
        /// without a prompt. The dialog stays open when IsContinueEditingAfterPlace is on.
        /// </summary>
        private void Place(PlacementMode placementMode)
        {
            if (placementMode == PlacementMode.ExistingComponent)
            {
                if (!schLibManager.IsCurrentPartEmpty())
                {
                    if (Dialogs.ConfirmNoYes("Are you sure to replace existing symbol?") == MessageBoxResult.No)
                    {
                        return;
                    }
                }
            }

            schLibManager.PlaceSymbol(new PinsInfo
                                        {
                                            Pins = Pins.ToList(),
                                            PinLayoutStyle = SelectedPinLayoutStyle,
                                            UseGroups = UseGroups
                                        }, placementMode, fileName);
            
            isPlaced = true;
            if (!isContinueEditingAfterPlace)
            {
                DialogService.Close(true);
            }
        }

        /// <summary>
        /// After a placement the dialog closes silently. In file mode, No keeps the dialog open.
        /// Otherwise there are three outcomes: Yes places and then closes, No closes without
        /// placing, and Cancel keeps the dialog open.
        /// </summary>
        [Command]
        public void DialogClosing(CancelEventArgs e)
        {
            if (isPlaced)
            {
                return;
            }

            if (IsGenerateToFile)
            {
                var res = Dialogs.ConfirmNoYes(Resources.SymbolWizardForm_DoYouWantToCloseWizard);
                e.Cancel = res == MessageBoxResult.No;
            }
            else
            {
                var res = Dialogs.ConfirmNoYesCancel(Resources.SymbolWizardForm_DoYouWantToPlaceTheChanges);
                e.Cancel = res == MessageBoxResult.Cancel;
                if (res == MessageBoxResult.Yes)
                {
                    PlaceSymbol();
                }
            }
        }

        #region Commands

        /// <summary>
        /// Designator and DisplayName are compared through PinComparer.CompareFirstAsNumber.
        /// Handled is set for every column, so columns with no case keep whatever Result the event
        /// arrived with.
        /// </summary>
        [Command]
        public void AlphaNumericSort(CustomColumnSortEventArgs e)
        {
            var item1 = e.Row1 as Pin;
            if (item1 != null)
            {
                var item2 = e.Row2 as Pin;
                if (item2 != null)
                {
                    switch (e.Column.FieldName)
                    {
                        case "Designator":
                            e.Result = PinComparer.CompareFirstAsNumber(item1.Designator, item2.Designator);
                            break;
                        case "DisplayName":
                            e.Result = PinComparer.CompareFirstAsNumber(item1.DisplayName, item2.DisplayName);
                            break;
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// ClearPins supplies RecalcPins.Empty, so FillPins drops every pin and PinNumber becomes
        /// 0.
        /// </summary>
        [Command]
        public void Clear()
        {
            if (Dialogs.ConfirmNoYes(Resources.SymbolWizardForm_DoYouWantToClear) == MessageBoxResult.Yes)
            {
                ClearPins();
            }
        }

        public void ClearPins()
        {
            FillPins(() => RecalcPins.Empty);
        }

        /// <summary>
        /// Copy writes the selected cells as tab-separated rows, built by CellsToString.
        /// </summary>
        public bool CanCopyPins { get { return SelectedCells.Count > 0; } }

        public void CopyPins()
        {
            if (CanCopyPins)
            {
                ClipboardProvider.SetText(CellsToString(SelectedCells));
            }
        }

        /// <summary>
        /// Handled is always set, so the grid's own paste never runs. A parse or fill failure only
        /// shows a warning.
        /// </summary>
        [Command]
        public void Paste(PastingFromClipboardEventArgs e)
        {
            if (!PastePins())
            {
                Dialogs.ShowWarning(Resources.SymbolWizardForm_BadClipboardDataFormat);
            }
            e.Handled = true;
        }

        public bool CanPastePins { get { return ClipboardProvider.ContainsText(); } }

        /// <summary>
        /// Paste from clipboard
        /// </summary>
        public bool PastePins()
        {
            if (ClipboardProvider.ContainsText())
            {
                var buffer = ClipboardProvider.GetText();
                if (string.IsNullOrWhiteSpace(buffer))
                {
                    return false;
                }

                var pasteInfo = DefinePasteInfo();
                var pins = pasteInfo.Pins;
                // Rows are addressed by index into this sorted copy, so the order comes from
                // sortingProvider.
                pins.Sort(sortingProvider.Compare);

                var lines = SplitHelper.SplitIntoLines(buffer);
                var pasteingValues = new LineValuesCollection();
                foreach (var line in lines)
                {
                    var values = new LineValues();
                    var separated = line.Split('\t');
                    for (var j = 0; j < separated.Length; j++)
                    {
                        var value = separated[j];
                        if (!string.IsNullOrEmpty(value))
                        {
                            value = value.Trim();
                        }
                        values.SetValue(pasteInfo.FirstColumnIndex + j, value);
                    }
                    pasteingValues.Add(values);
                }

                if (TryFillPins(pasteingValues, pasteInfo, pins))
                {
                    FillPins(() => new RecalcPins(pins));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The import wizard returns null when nothing was imported; in that case the pins stay
        /// unchanged.
        /// </summary>
        private void ShowDialogImportWizard(PasteInfo pasteInfo)
        {
            var lines = ViewLocator.ShowDialogImportWizard();
            if (lines == null)
            {
                return;
            }

            var pins = pasteInfo.Pins;
            pins.Sort(sortingProvider.Compare);

            if (TryFillPins(lines, pasteInfo, pins))
            {
                FillPins(() => new RecalcPins(pins));
            }
        }

        [Command]
        public void SmartPastePins()
        {
            var pasteInfo = DefinePasteInfo();
            ShowDialogImportWizard(pasteInfo);
        }
        
        /// <summary>
        /// Each line fills the pin at index start, beginning at FirstRowIndex (negatives are
        /// treated as 0) and stopping past LastRowIndex. When the list runs out, a new pin is
        /// appended only if AllowNew is set. For example, with 2 pins, FirstRowIndex 1 and three
        /// lines, the third line appends a pin with position and designator 3. A line with more
        /// than maxColumns values fails, and so does any value SetPinValue rejects. Rows filled
        /// before a failure keep their new values.
        /// </summary>
        private bool TryFillPins(LineValuesCollection lines, PasteInfo pasteInfo, List<Pin> pins)
        {
            var hasError = false;
            var start = Math.Max(pasteInfo.FirstRowIndex, 0);
            foreach (var lineValues in lines)
            {
                if (start > pasteInfo.LastRowIndex)
                {
                    break;
                }

                if (pins.Count <= start)
                {
                    if (!pasteInfo.AllowNew)
                    {
                        break;
                    }

                    pins.Add(CreateNewPin(start + 1));
                }

                var pin = pins[start];
                if (lineValues.Count > maxColumns)
                {
                    hasError = true;
                    break;
                }

                foreach (var index in lineValues.PropertyIndexes())
                {
                    var value = lineValues[index];
                    if (!PinFillHelper.SetPinValue(pin, (PinProperty)index, value))
                    {
                        hasError = true;
                        break;
                    }
                }

                if (hasError)
                {
                    break;
                }
                start++;
            }
            return !hasError;
        }

        /// <summary>
        /// With no selection, the whole table is the target from row 0 and column 0, and new pins
        /// are allowed only when the table is empty. With a selection, the target is the bounding
        /// box of the selected cells. For example, cells (row 2, col 1) and (row 4, col 3) give
        /// rows 2 to 4 and columns 1 to 3, with no new pins.
        /// </summary>
        private PasteInfo DefinePasteInfo()
        {
            var result = new PasteInfo
            {
                LastColumnIndex = int.MaxValue,
                LastRowIndex = int.MaxValue
            };
            if (SelectedCells.Count == 0)
            {
                if (Pins.Count == 0)
                {
                    result.AllowNew = true;
                    result.Pins = new List<Pin>();
                    return result;
                }

                result.Pins = Pins.ToList();
                return result;
            }

            result.FirstColumnIndex = int.MaxValue;
            result.FirstRowIndex = int.MaxValue;
            result.LastColumnIndex = int.MinValue;
            result.LastRowIndex = int.MinValue;

            result.Pins = Pins.ToList();
            foreach (var cell in SelectedCells)
            {
                if (result.FirstRowIndex > cell.RowIndex)
                {
                    result.FirstRowIndex = cell.RowIndex;
                }

                if (result.FirstColumnIndex > cell.ColumnIndex)
                {
                    result.FirstColumnIndex = cell.ColumnIndex;
                }

                if (result.LastRowIndex < cell.RowIndex)
                {
                    result.LastRowIndex = cell.RowIndex;
                }

                if (result.LastColumnIndex < cell.ColumnIndex)
                {
                    result.LastColumnIndex = cell.ColumnIndex;
                }
            }

            if (result.FirstColumnIndex == int.MaxValue)
            {
                result.FirstColumnIndex = 0;
            }
            if (result.FirstRowIndex == int.MaxValue)
            {
                result.FirstRowIndex = 0;
            }

            if (result.LastColumnIndex < result.FirstColumnIndex)
            {
                result.LastColumnIndex = result.FirstColumnIndex;
            }
            if (result.LastRowIndex < result.FirstRowIndex)
            {
                result.LastRowIndex = result.FirstRowIndex;
            }

            // A single selected cell acts as an anchor: rows are unbounded, columns reach
            // maxColumns, and extra lines may append pins.
            if (SelectedCells.Count == 1)
            {
                result.LastRowIndex = int.MaxValue;
                result.LastColumnIndex = maxColumns;
                result.AllowNew = true;
            }

            return result;
        }

        /// <summary>
        /// Runs from the Pins getter while the pins field is still null. Pins of an existing
        /// component keep their own sides and bring their style along. Otherwise PinNumber new pins
        /// get positions 1 to n, with sides from the current style.
        /// </summary>
        private List<Pin> LoadPins()
        {
            List<Pin> defPins;
            var pinsInfo = schLibManager.GetPinsOfExistsComponent();
            if (pinsInfo != null && pinsInfo.Pins != null && pinsInfo.Pins.Count > 0)
            {
                isLoading = true;
                PinNumber = pinsInfo.Pins.Count;
                SelectedPinLayoutStyle = pinsInfo.PinLayoutStyle;
                isLoading = false;

                defPins = pinsInfo.Pins;
            }
            else
            {
                defPins = CreateNewPins(PinNumber);
                RecalcBySide(defPins);
            }

            IsBusy = false;

            return defPins;
        }

        /// <summary>
        /// Snapshots the current list and target count, then resizes inside FillPins. A target of 0
        /// clears all pins. Shrinking keeps the first expectedPinCount pins in Comparer order.
        /// Growing appends positions after the highest one: with positions 1 to 4 and PinNumber 6,
        /// it adds pins 5 and 6. Sides are then recomputed for the new count unless the style is
        /// Manual.
        /// </summary>
        private void RecalcByPinNumber()
        {
            var pinsCount = Pins.Count;
            if (pinsCount == PinNumber)
            {
                return;
            }

            var pins = Pins.ToList();
            var expectedPinCount = PinNumber;
            
            FillPins(() =>
            {
                if (expectedPinCount == 0)
                {
                    return RecalcPins.Empty;
                }

                if (pinsCount > expectedPinCount)
                {
                    pins.Sort(Comparer);
                    pins.RemoveRange(expectedPinCount, pins.Count - expectedPinCount);
                    RecalcBySide(pins);
                }
                else
                {
                    var addPos = pins.Count == 0 ? 1 : pins.Max(m => m.Position) + 1;
                    var addPinCount = expectedPinCount - pinsCount;
                    pins.AddRange(CreateNewPins(addPinCount, addPos));
                    RecalcBySide(pins);
                }
                return new RecalcPins(pins);
            });
        }

        private static readonly PinComparer Comparer = new PinComparer();

        /// <summary>
        /// The designator is the position written with the invariant culture, so it does not depend
        /// on the user's locale.
        /// </summary>
        private Pin CreateNewPin(int position)
        {
            return new Pin
            {
                Designator = position.ToString(CultureInfo.InvariantCulture),
                Position = position
            };
        }

        private List<Pin> CreateNewPins(int addingPinCount, int startposition = 1)
        {
            var result = new List<Pin>();
            for (var i = 0; i < addingPinCount; i++)
            {
                result.Add(CreateNewPin(i + startposition));
            }
            return result;
        }

        /// <summary>
        /// Cells are grouped into rows sorted by row index and columns sorted by column index; a
        /// repeated row and column keeps the first cell. Each row spans from the smallest to the
        /// largest column seen in any row, with blanks where a row lacks a column. For example,
        /// cells (r0,c1)="A" and (r1,c2)="B" give "A\t", a line break, then "\tB".
        /// </summary>
        private string CellsToString(List<Cell> cells, string delimiter = "\t")
        {
            var maxx = int.MinValue;
            var minx = int.MaxValue;
            var sortedList = new SortedList<int, SortedList<int, Cell>>();
            foreach (var cell in cells)
            {
                var y = cell.RowIndex;
                var x = cell.ColumnIndex;
                if (!sortedList.ContainsKey(y))
                {
                    sortedList.Add(y, new SortedList<int, Cell>());
                }
                if (!sortedList[y].ContainsKey(x))
                {
                    sortedList[y].Add(x, cell);
                    if (minx > x)
                    {
                        minx = x;
                    }

                    if (maxx < x)
                    {
                        maxx = x;
                    }
                }
            }

            var sb = new System.Text.StringBuilder();
            foreach (var index in sortedList)
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }

                for (var i = minx; i <= maxx; i++)
                {
                    if (index.Value.ContainsKey(i))
                    {
                        sb.Append(index.Value[i].Value);
                    }
                    if (i < maxx)
                    {
                        sb.Append(delimiter);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Recalculation runs on a copy. If no side changes, Ignore leaves the collection untouched
        /// and does not refresh the preview.
        /// </summary>
        private void RecalcBySide()
        {
            if (SelectedPinLayoutStyle == PinLayoutStyles.Manual)
            {
                return;
            }

            //This need for pin layout switching (these pins is real using in recalc mode)
            var pins = Pins.ToList();

            FillPins(() => RecalcBySide(pins) ? 
                new RecalcPins(pins) : 
                RecalcPins.Ignore);
        }

        /// <summary>
        /// Sorts the given list in place by Comparer. It then asks the style's rater for each pin's
        /// side by Position, using the total pin count. Returns true if at least one side changed.
        /// </summary>
        private bool RecalcBySide(List<Pin> pins)
        {
            if (SelectedPinLayoutStyle == PinLayoutStyles.Manual)
            {
                return false;
            }
            var result = false;
            var raterBase = PinRaterFactory.Create(SelectedPinLayoutStyle, pins.Count);

            pins.Sort(Comparer);
            foreach (var pin in pins)
            {
                var newSide = raterBase.GetPinSide(pin.Position);
                if (pin.Side != newSide)
                {
                    pin.Side = newSide;
                    result = true;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Does nothing when the monitor is missing or disabled. Otherwise it reports the place
        /// target, layout style, groups flag and pin count.
        /// </summary>
        private void ReportPlaceStatistic(string target)
        {
            var analyticsMonitor = GlobalVars.AnalyticsMonitor;
            if (analyticsMonitor == null || !analyticsMonitor.GetEnabled())
            {
                return;
            }
            analyticsMonitor.TrackFeature("SymbolGeneratorPlace", target);
            analyticsMonitor.TrackFeature("SymbolGeneratorStyle", SelectedPinLayoutStyle.ToString());
            analyticsMonitor.TrackFeatureBoolean("SymbolGeneratorGroups", "", UseGroups);
            analyticsMonitor.TrackFeatureValue("SymbolGenerator", "Count.Pin", PinNumber);
        }
        #endregion

        /// <summary>
        /// Selected pins are passed on by their Position values, not by their row indexes.
        /// </summary>
        [Command]
        public void MoveUp()
        {
            if (SelectedPins != null)
            {
                var list = SelectedPins.Select(item => item.Position).ToList();
                MoveUp(list);
            }
        }

        [Command]
        public void MoveDown()
        {
            if (SelectedPins != null)
            {
                var list = SelectedPins.Select(item => item.Position).ToList();
                MoveDown(list);
            }
        }

        /// <summary>
        /// Works on a copy of Pins so that FillPins can commit or ignore the result.
        /// </summary>
        public void MoveUp(List<int> list)
        {
            if (list == null || list.Count == 0 || Pins == null)
            {
                return;
            }

            var pins = Pins.ToList();
            FillPins(() => MoveUp(list, pins));
        }

        public void MoveDown(List<int> list)
        {
            if (list == null || list.Count == 0 || Pins == null)
            {
                return;
            }

            var pins = Pins.ToList();
            FillPins(() => MoveDown(list, pins));
        }

        /// <summary>
        /// Sorting the positions ascending matches the ascending walk in Move. With groups, each
        /// selected pin moves only past pins of its own group, and a change in any group counts.
        /// Without groups, positions are walked across the whole list.
        /// </summary>
        private RecalcPins MoveUp(List<int> list, List<Pin> pins)
        {
            list.Sort();
            var hasChanges = false;
            if (UseGroups)
            {
                var groups = pins.Where(m => list.Contains(m.Position)).Select(m => m.GroupName).Distinct();
                foreach (var group in groups)
                {
                    var positions = pins.Where(m => m.GroupName == group).Select(m => m.Position).OrderBy(m => m).ToDictionary(m => m, m => m);

                    var selected = list.Where(positions.ContainsKey).ToList();
                    hasChanges |= Move(selected, positions, pins);
                }
            }
            else
            {
                var positions = pins.Select(m => m.Position).OrderBy(m => m).ToDictionary(m => m, m => m);
                hasChanges = Move(list, positions, pins);
            }

            if (!hasChanges)
            {
                return RecalcPins.Ignore;
            }
            return new RecalcPins(pins);
        }

        /// <summary>
        /// Sorting descending with descending position keys makes the previous key in Move's walk
        /// the next higher position, so the same swap logic moves pins down.
        /// </summary>
        private RecalcPins MoveDown(List<int> list, List<Pin> pins)
        {
            list.Sort();
            list.Reverse();
            var hasChanges = false;
            if (UseGroups)
            {
                var groups = pins.Where(m => list.Contains(m.Position)).Select(m => m.GroupName).Distinct();
                foreach (var group in groups)
                {
                    var positions = pins.Where(m => m.GroupName == group).Select(m => m.Position).OrderByDescending(m => m).ToDictionary(m => m, m => m);
                    var selected = list.Where(positions.ContainsKey).ToList();
                    hasChanges |= Move(selected, positions, pins);
                }
            }
            else
            {
                var positions = pins.Select(m => m.Position).OrderByDescending(m => m).ToDictionary(m => m, m => m);
                hasChanges = Move(list, positions, pins);
            }

            if (!hasChanges)
            {
                return RecalcPins.Ignore;
            }
            return new RecalcPins(pins);
        }
        
        /// <summary>
        /// Walks the keys in the order the caller built them. When a selected position is reached
        /// and the slot walked just before it is not selected, their mapped values swap. As a
        /// result, a block slides one step and the unselected neighbour jumps to its other end. For
        /// example, moving up 2 and 3 among 1, 2 and 3 gives the map 1→2, 2→3, 3→1. That map is
        /// inverted into old→new positions, so pins 2 and 3 become 1 and 2, and pin 1 becomes 3. A
        /// selection already at the edge stays put, because its neighbour slot is absent or
        /// selected.
        /// </summary>
        private bool Move(List<int> list, Dictionary<int, int> positions, List<Pin> pins)
        {
            var counter = 0;
            var last = -1;
            foreach (var current in positions.Keys.ToList())
            {
                if (list[counter] == current)
                {
                    if (last > -1 && !list.Contains(positions[last]))
                    {
                        positions[current] = positions[last];
                        positions[last] = current;
                    }
                    counter++;
                    if (counter >= list.Count)
                    {
                        break;
                    }
                }
                last = current;
            }

            // Unchanged slots are dropped, and the map is inverted so that it maps a pin's old
            // position to its new one.
            positions = positions.Where(m => m.Key != m.Value).ToDictionary(m => m.Value, m => m.Key);
            if (positions.Count == 0)
            {
                return false;
            }

            foreach (var pin in pins)
            {
                if (!positions.ContainsKey(pin.Position))
                {
                    continue;
                }

                var newPosition = positions[pin.Position];
                if (newPosition != pin.Position)
                {
                    pin.Position = newPosition;
                }
            }
            return true;
        }

        /// <summary>
        /// IsBusy stays true while func runs. When the result needs an update, the collection
        /// contents are replaced in one call and PinNumber is synced. The setter then finds
        /// Pins.Count equal and does nothing further. Exceptions are logged and not rethrown, and
        /// IsBusy is reset afterwards either way.
        /// </summary>
        private void FillPins(Func<RecalcPins> func)
        {

            if (func == null)
            {
                throw new ArgumentNullException("func");
            }
            IsBusy = true;
            
            try
            {
                var result = func.Invoke();
                if (result.IsNeedUpdate)
                {
                    Pins.ClearAndAddRange(result.Pins);
                    PinNumber = pins == null ? 0 : result.Pins.Count;
                    RefreshPreview();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Error(ex);
            }
            
            IsBusy = false;
        }

        /// <summary>
        /// Target area of a paste with inclusive row and column bounds, whether pins may be
        /// appended, and the working list to fill.
        /// </summary>
        private class PasteInfo
        {
            public int FirstRowIndex { get; set; }
            public int FirstColumnIndex { get; set; }
            public int LastRowIndex { get; set; }
            public int LastColumnIndex { get; set; }
            public bool AllowNew { get; set; }
            public List<Pin> Pins { get; set; }
        }

        /// <summary>
        /// Outcome of a recalculation. Ignore has IsNeedUpdate false and no pins, so FillPins
        /// changes nothing. Empty is a shared update to an empty list. The list constructor
        /// requests an update to the given pins.
        /// </summary>
        private class RecalcPins
        {
            public static RecalcPins Ignore
            {
                get { return IgnoreInstance; }
            }

            public static RecalcPins Empty
            {
                get { return EmptyInstance; }
            }

            private RecalcPins()
            {
            }

            public RecalcPins(List<Pin> pins)
            {
                IsNeedUpdate = true;
                Pins = pins;
            }

            public List<Pin> Pins { get; private set; }
            public bool IsNeedUpdate { get; private set; }

            private static readonly RecalcPins IgnoreInstance = new RecalcPins();
            private static readonly RecalcPins EmptyInstance = new RecalcPins(new List<Pin>());
        }
        }
}
