/*
 * Backs the harness general options page, which edits a length unit and a sheet style. Init reads
 * both values from the page params into initialState and keeps an editable copy in
 * currentPageState. The setters change only the copy, raise notifications and rebuild the sheet
 * size text through the preferences adapter. IsModified compares the two states, and CommitChanges
 * writes the copy back to the params and makes it the new baseline. Init must run before any bound
 * property is read, since both state fields start null.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.Exceptions;
using Melnotro.Edp.Classes.Utils;
using Melnotro.OptionsPages.Service.Interfaces;
using Melnotro.OptionsPages.Service.Proivider.Harness;
using Rt_Schematic;
using RT_ClientServerInterface;

namespace Melnotro.OptionsPages.Service.ViewModels.Harness;

public class HarnessGeneralViewModel : ViewModelBase, IOptionsViewModel
{
    public const string HarnessServerName = "SCH";

    /// <summary>
    /// Plain holder for the two settings; Clone and IsModified let the view model keep a baseline
    /// next to an editable copy.
    /// </summary>
    public class HarnessPageState
    {
        public THarnessLengthUnit LengthUnit { get; set; }
        public TSheetStyle SheetStyle { get; set; }

        /// <summary>
        /// A single shared static instance, so callers take a Clone before editing; otherwise
        /// setters on the copy would alter Default itself.
        /// </summary>
        public static HarnessPageState Default { get; } = new()
        {
            LengthUnit = THarnessLengthUnit.eMillimeter,
            SheetStyle = TSheetStyle.eSheetA
        };

        public HarnessPageState Clone() => new HarnessPageState()
        {
            LengthUnit = LengthUnit,
            SheetStyle = SheetStyle
        };

        /// <summary>
        /// True when either field differs. For example, a baseline of millimetres/A4 against a
        /// current state of inches/A4 gives true, and switching back to millimetres gives false
        /// again.
        /// </summary>
        public bool IsModified(HarnessPageState pageState) =>
            pageState.LengthUnit != LengthUnit ||
            pageState.SheetStyle != SheetStyle;
    }

    public THarnessLengthUnit LengthUnit
    {
        get => currentPageState.LengthUnit;
        set
        {
            // The equality check avoids notifications and recomputation when the binding writes
            // back the same value.
            if (currentPageState.LengthUnit != value)
            {
                currentPageState.LengthUnit = value;
                OnPropertyChanged(nameof(LengthUnit));
                OnPropertyChanged(nameof(IsModified));
                // The size text is expressed in the selected unit, so it must be rebuilt when the
                // unit changes as well as when the sheet style does.
                UpdateSheetSizeDescription();
            }
        }
    }

    public TSheetStyle SelectedSheetStyle
    {
        get => currentPageState.SheetStyle;
        set
        {
            if (currentPageState.SheetStyle != value)
            {
                currentPageState.SheetStyle = value;
                OnPropertyChanged(nameof(SelectedSheetStyle));
                OnPropertyChanged(nameof(IsModified));
                UpdateSheetSizeDescription();
            }
        }
    }

    /// <summary>
    /// Maps each sheet style to its display name; it is filled once in the constructor, and Add
    /// would throw if a style were added twice.
    /// </summary>
    public IDictionary<TSheetStyle, string> SheetStyles { get; } = new Dictionary<TSheetStyle, string>();

    public string SheetSizeDescription { get; set; }
    public string SheetSizeDescriptionInMils { get; set; }

    private HarnessPageState initialState;
    /// <summary>
    /// Reads the current params and casts their integer values straight to the two enums, with no
    /// range check.
    /// </summary>
    public HarnessPageState GetPageState() => new()
    {
        LengthUnit = (THarnessLengthUnit)optionsPageParams.GetLengthUnit(),
        SheetStyle = (TSheetStyle)optionsPageParams.GetSheetStyle()
    };

    private HarnessPageState currentPageState;

    public IOptionsPageProvider Provider { get; private set; }

    private IHarnessGeneralOptionsPageParams optionsPageParams;
    private IOptionPageActions optionPageActions;

    private IHarnessPreferencesAdapter PreferencesAdapter { get; }

    public HarnessGeneralViewModel()
    {
        InitStyleSheetSizes();
        PreferencesAdapter = new HarnessPreferencesAdapter(HarnessServerName);
    }

    private void InitStyleSheetSizes()
    {
        SheetStyles.Add(TSheetStyle.eSheet_A4, "A4");
        SheetStyles.Add(TSheetStyle.eSheet_A3, "A3");
        SheetStyles.Add(TSheetStyle.eSheet_A2, "A2");
        SheetStyles.Add(TSheetStyle.eSheet_A1, "A1");
        SheetStyles.Add(TSheetStyle.eSheet_A0, "A0");
        SheetStyles.Add(TSheetStyle.eSheetA, "A");
        SheetStyles.Add(TSheetStyle.eSheetB, "B");
        SheetStyles.Add(TSheetStyle.eSheetC, "C");
        SheetStyles.Add(TSheetStyle.eSheetD, "D");
        SheetStyles.Add(TSheetStyle.eSheetE, "E");
        SheetStyles.Add(TSheetStyle.eSheetLetter, "Letter");
        SheetStyles.Add(TSheetStyle.eSheetLegal, "Legal");
        SheetStyles.Add(TSheetStyle.eSheetTabloid, "Tabloid");
        SheetStyles.Add(TSheetStyle.eSheetDratatia_A, "DratatiaA");
        SheetStyles.Add(TSheetStyle.eSheetDratatia_B, "DratatiaB");
        SheetStyles.Add(TSheetStyle.eSheetDratatia_C, "DratatiaC");
        SheetStyles.Add(TSheetStyle.eSheetDratatia_D, "DratatiaD");
        SheetStyles.Add(TSheetStyle.eSheetDratatia_E, "DratatiaE");
    }

    private void UpdateSheetSizeDescription()
    {
        // Sizes come back in internal units. Each is converted twice, once to the selected harness
        // unit and once to mils, giving the two strings in the forms "size x size" and "(size x
        // size)".
        var xSize = PreferencesAdapter.GetSheetStyleXSize(currentPageState.SheetStyle);
        var ySize = PreferencesAdapter.GetSheetStyleYSize(currentPageState.SheetStyle);
        SheetSizeDescription =
            $"{HarnessUnitConverter.InternalToHarnessUnitString(xSize, LengthUnit)} x {HarnessUnitConverter.InternalToHarnessUnitString(ySize, LengthUnit)}";
        SheetSizeDescriptionInMils =
            $"({HarnessUnitConverter.InternalToMilsString(xSize)} x {HarnessUnitConverter.InternalToMilsString(ySize)})";
        OnPropertyChanged(nameof(SheetSizeDescription));
        OnPropertyChanged(nameof(SheetSizeDescriptionInMils));
    }

    public bool IsModified => initialState.IsModified(currentPageState);

    private void ResetPrimitivesState() => optionPageActions.ResetToDefault();

    public void Init(IOptionPageActions optionPageActions, IOptionsPageProvider provider)
    {
        this.optionPageActions = optionPageActions;
        // The cast throws InvalidCastException if the params object does not implement
        // IHarnessGeneralOptionsPageParams.
        optionsPageParams = (IHarnessGeneralOptionsPageParams)optionPageActions.GetOptionPageParams();
        Provider = provider;
        // The actions' SetInitialState is called before the params are read into initialState, and
        // the size text is built last because it reads currentPageState.
        optionPageActions.SetInitialState();
        SetInitialPageState();
        UpdateSheetSizeDescription();
    }

    public void ResetContentCache()
    {
    }

    public void SetDefaultState()
    {
        ResetPrimitivesState();
        optionsPageParams.SetLengthUnit((int)currentPageState.LengthUnit);
        optionsPageParams.SetSheetStyle((int)currentPageState.SheetStyle);
        // Copying Default leaves initialState untouched, so IsModified turns true whenever the
        // defaults differ from the last loaded or committed values.
        currentPageState = HarnessPageState.Default.Clone();
        
        OnPropertyChanged(nameof(LengthUnit));
        OnPropertyChanged(nameof(SelectedSheetStyle));
        OnPropertyChanged(nameof(IsModified));
    }

    public void ClearItemsModified()
    {
    }

    public void CommitChanges()
    {
        // Making a copy of the current state the new baseline makes IsModified false until the
        // next edit.
        initialState = currentPageState.Clone();
        optionsPageParams.SetLengthUnit((int)currentPageState.LengthUnit);
        optionsPageParams.SetSheetStyle((int)currentPageState.SheetStyle);
        OnPropertyChanged(nameof(LengthUnit));
        OnPropertyChanged(nameof(SelectedSheetStyle));
        OnPropertyChanged(nameof(IsModified));
    }

    public void Invalidate()
    {
        OnPropertyChanged(nameof(LengthUnit));
        OnPropertyChanged(nameof(SelectedSheetStyle));
        OnPropertyChanged(nameof(IsModified));
    }

    public void SetStateControls()
    {
        // Reloads both states from the params, discarding uncommitted edits, then raises change
        // notifications again.
        optionPageActions.SetInitialState();
        SetInitialPageState();
        Invalidate();
    }
    public void SetInitialPageState()
    {
        initialState = GetPageState();
        currentPageState = initialState.Clone();
    }
}
