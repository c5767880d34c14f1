/*
 * Presents a project's board preferences for binding. It fills the selectable solder mask and
 * silkscreen color lists, copies the stored preferences into fields, and turns the yes/no settings
 * into localized text. The constructor runs Initialize, so the lists and values are ready before
 * any binding reads them. Only the two color properties can be changed from outside: a changed
 * color is sent through the repository with this object as the IBoardPreferences, and then the
 * outdated-quote callback runs. The other values are filled once from the project and are never
 * written back.
 */
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Properties;
using Melnotro.Controls.Wpf;
using System;
using System.Windows.Media;
using ViewModelBase = Melnotro.Altimade.UI.Infrastructure.ViewModels.ViewModelBase;

namespace Melnotro.Altimade.UI.ViewModels.ViewModelItems;

/// <summary>
/// Implements IBoardPreferences so the repository can read this object directly when a color
/// changes; the two bool members come from the project, not from the Yes/No strings.
/// </summary>
public sealed class BoardPreferencesViewModel : ViewModelBase, IBoardPreferences
{
    private readonly IProjectInfo projectInfo;
    private readonly IRepository repository;
    /// <summary>
    /// May be null; the setters invoke it with a null-conditional call, so a null callback just
    /// skips the notification.
    /// </summary>
    private readonly Action outdatedQuoteCallback;

    private SolderMaskColor solderMaskColor;
    private SilkScreenColor screenColor;
    private string material;
    private string surfaceFinish;
    private string impedanceControl;
    private string ipcClass;
    private string leadFree;

    /// <summary>
    /// Both lists start empty and Initialize fills them; each entry pairs an enum value with its
    /// localized name and a preview brush.
    /// </summary>
    private ObservableCollectionEx<LayerColorViewModel<SolderMaskColor>> solderMaskColors = new ObservableCollectionEx<LayerColorViewModel<SolderMaskColor>>();
    private ObservableCollectionEx<LayerColorViewModel<SilkScreenColor>> silkscreenColors = new ObservableCollectionEx<LayerColorViewModel<SilkScreenColor>>();

    public BoardPreferencesViewModel(IProjectInfo projectInfo, IRepository repository, Action outdatedQuoteCallback)
    {
        this.projectInfo = projectInfo;
        this.repository = repository;
        this.outdatedQuoteCallback = outdatedQuoteCallback;

        // Each call to Initialize appends the color entries again; nothing clears the lists first.
        Initialize();
    }

    public override void Initialize(object options = null)
    {
        // All eleven adds run inside the scope returned by DeclareSuppressChangeEventsBlock, which
        // ends when the using block closes after the last entry.
        using (SolderMaskColors.DeclareSuppressChangeEventsBlock())
        {
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Red             , Resources.LayerColor_Red         , new SolidColorBrush(Colors.Red)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Blue            , Resources.LayerColor_Blue        , new SolidColorBrush(Colors.Blue)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Green           , Resources.LayerColor_Green       , new SolidColorBrush(Colors.Green)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.LightGreen      , Resources.LayerColor_LightGreen  , new SolidColorBrush(Colors.LightGreen)));
            // The matte and dark brown shades use explicit RGB values instead of a named Colors
            // entry.
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.MatteGreen      , Resources.LayerColor_MatteGreen  , new SolidColorBrush(Color.FromRgb(72,161,77))));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Yellow          , Resources.LayerColor_Yellow      , new SolidColorBrush(Colors.Yellow)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Black           , Resources.LayerColor_Black       , new SolidColorBrush(Colors.Black)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.MatteBlack      , Resources.LayerColor_MatteBlack  , new SolidColorBrush(Color.FromRgb(40, 40, 43))));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.White           , Resources.LayerColor_White       , new SolidColorBrush(Colors.White)));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.DarkBrown       , Resources.LayerColor_DarkBrown   , new SolidColorBrush(Color.FromRgb(101, 67, 33))));
            SolderMaskColors.Add(new LayerColorViewModel<SolderMaskColor>(SolderMaskColor.Transparent     , Resources.LayerColor_Transparent , new SolidColorBrush(Colors.Transparent)));
        }

        // Silkscreen offers six colors, a smaller set in a different order than the solder mask
        // list.
        using (SilkscreenColors.DeclareSuppressChangeEventsBlock())
        {
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.Black, Resources.LayerColor_Black, new SolidColorBrush(Colors.Black)));
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.Blue , Resources.LayerColor_Blue , new SolidColorBrush(Colors.Blue)));
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.Green, Resources.LayerColor_Green, new SolidColorBrush(Colors.Green)));
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.Red  , Resources.LayerColor_Red  , new SolidColorBrush(Colors.Red)));
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.White, Resources.LayerColor_White, new SolidColorBrush(Colors.White)));
            SilkscreenColors.Add(new LayerColorViewModel<SilkScreenColor>(SilkScreenColor.Yellow, Resources.LayerColor_Yellow, new SolidColorBrush(Colors.Yellow)));
        }

        // When projectInfo or its BoardPreferences is null, every field keeps its default: both
        // colors hold the enum's default value and the strings stay null.
        if (projectInfo?.BoardPreferences is not null)
        {
            // The color fields are written directly instead of through the setters, so loading
            // does not call UpdateBoardPreferences or the outdated-quote callback.
            solderMaskColor = projectInfo.BoardPreferences.SolderMaskColor;
            screenColor = projectInfo.BoardPreferences.SilkScreenColor;
            // These private setters only raise change notifications and have no other side
            // effects.
            Material = projectInfo.BoardPreferences.Material;
            IPCClass = projectInfo.BoardPreferences.IPCClass;
            SurfaceFinish = projectInfo.BoardPreferences.SurfaceFinish;
            // A stored true becomes Resources.Yes and a stored false becomes Resources.No.
            ImpedanceControl = projectInfo.BoardPreferences.ImpedanceControl ? Resources.Yes : Resources.No;
            LeadFree = projectInfo.BoardPreferences.LeadFree ? Resources.Yes : Resources.No;
        }
    }

    #region Properties
    public ObservableCollectionEx<LayerColorViewModel<SolderMaskColor>> SolderMaskColors
    {
        get => solderMaskColors;
        set => Set(ref solderMaskColors, value);
    }

    public SolderMaskColor SolderMaskColor
    {
        get => solderMaskColor;
        set
        {
            // Set returns true only when the value differs, so picking the same color again does
            // nothing; on a change, the repository receives the new state before the callback
            // runs.
            if (Set(ref solderMaskColor, value))
            {
                this.repository.UpdateBoardPreferences(projectInfo, this);
                this.outdatedQuoteCallback?.Invoke();
            }
        }
    }

    public ObservableCollectionEx<LayerColorViewModel<SilkScreenColor>> SilkscreenColors
    {
        get => silkscreenColors;
        set => Set(ref silkscreenColors, value);
    }

    public SilkScreenColor SilkScreenColor
    {
        get => screenColor;
        set
        {
            if (Set(ref screenColor, value))
            {
                this.repository.UpdateBoardPreferences(projectInfo, this);
                this.outdatedQuoteCallback?.Invoke();
            }
        }
    }

    public string Material
    {
        get => material;
        private set => Set(ref material, value);
    }

    public string SurfaceFinish
    {
        get => surfaceFinish;
        private set => Set(ref surfaceFinish, value);
    }

    /// <summary>
    /// Callers that go through IBoardPreferences get the project's stored flag, or false when
    /// projectInfo or its BoardPreferences is null; bindings see the string property below.
    /// </summary>
    bool IBoardPreferences.ImpedanceControl => projectInfo?.BoardPreferences?.ImpedanceControl ?? false;

    public string ImpedanceControl
    {
        get => impedanceControl;
        private set => Set(ref impedanceControl, value);
    }

    public string IPCClass
    {
        get => ipcClass;
        private set => Set(ref ipcClass, value);
    }

    /// <summary>
    /// Same pattern as ImpedanceControl: the interface reads the stored flag and defaults to false.
    /// </summary>
    bool IBoardPreferences.LeadFree => projectInfo?.BoardPreferences?.LeadFree ?? false;

    public string LeadFree
    {
        get => leadFree;
        private set => Set(ref leadFree, value);
    }
    #endregion
}
