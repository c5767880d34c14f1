/*
 * Presents one impedance profile from the document's stackup for editing, and writes every edit
 * back through the document's impedance profile editor. An ImpedanceProfileChangedMessage for this
 * profile and document triggers UpdateFromSource. That re-reads name, type, impedance, tolerance,
 * display name and edit permission, then lets the parent refresh integration services. Validation
 * takes the document's annotations for the source profile and adds one summary line when errors
 * touch the profile or its transmission lines.
 */
#region Using directives
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.TypeRepresentations.Default;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
#endregion
namespace Melnotro.LayerStackManager.UI.ViewModels;

public class ImpedanceProfileViewModel : DocumentViewChildViewModelBase, IImpedanceProfileData
{
    #region Constants
    public const string CViewId = $"ImpedanceProfile";
    #endregion
    #region Fields
    private DocumentViewChildViewModelBase parentViewModel;
    private string customName;
    private ImpedanceProfileType type;
    private ElectricResistanceValue impedance;
    private RelativePercentValue tolerance;
    private string displayName;
    private bool canEdit;
    #endregion

    #region Static methods
    /// <summary>
    /// For an id `g` this returns "ImpedanceProfile.g"; without an id it returns
    /// "ImpedanceProfile.(Null)". ViewId passes the source profile's id, so each profile gets its
    /// own view id.
    /// </summary>
    public static string GetViewId(Guid? impedanceProfileId)
    {
        if (!impedanceProfileId.HasValue)
            return $"{CViewId}.(Null)";

        return $"{CViewId}.{impedanceProfileId}";
    }
    #endregion

    #region Constructors
    public ImpedanceProfileViewModel(DocumentViewChildViewModelBase documentChildViewModel, IImpedanceProfile impedanceProfile)
        : base(documentChildViewModel)
    {
        // Kept so a refresh can call NotifyIntegrationServices on the parent when the parent
        // implements IIntegrationDataSource.
        parentViewModel = documentChildViewModel;
        SourceImpedanceProfile = impedanceProfile;
        // ExternalValidateCore looks up document annotations for this same source object.
        ValidationManager.ExternalValidationTarget = SourceImpedanceProfile;
    }
    #endregion

    #region Public properties
    public override string ViewId => GetViewId(SourceImpedanceProfile.Id);
    public IImpedanceProfile SourceImpedanceProfile { get; }
    public Guid Id => SourceImpedanceProfile.Id;
    public string AutoName => SourceImpedanceProfile.AutoName;

    public string CustomName
    {
        get => customName;
        // Each editable setter passes UpdateSourceProfile as its callback, so a changed value is
        // pushed to the source profile through the editor.
        set => SetAndNotify(ref customName, value, nameof(CustomName), UpdateSourceProfile);
    }

    public ImpedanceProfileType Type
    {
        get => type;
        set => SetAndNotify(ref type, value, nameof(Type), UpdateSourceProfile);
    }

    public ElectricResistanceValue Impedance
    {
        get => impedance;
        set => SetAndNotify(ref impedance, value, nameof(Impedance), UpdateSourceProfile);
    }

    public RelativePercentValue Tolerance
    {
        get => tolerance;
        set => SetAndNotify(ref tolerance, value, nameof(Tolerance), UpdateSourceProfile);
    }

    public string DisplayName
    {
        get => displayName;
        // DisplayName and CanEdit have private setters and are assigned only in
        // UpdateFromSourceCore.
        private set => SetAndNotify(ref displayName, value);
    }

    public bool CanEdit
    {
        get => canEdit;
        private set => SetAndNotify(ref canEdit, value);
    }
    #endregion

    #region Methods
    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();

        Messenger.Register<ImpedanceProfileChangedMessage>(this, OnImpedanceProfileChangedMessage);
    }

    protected override void UnsubscribeMessenger()
    {
        base.UnsubscribeMessenger();

        Messenger.Unregister<ImpedanceProfileChangedMessage>(this, OnImpedanceProfileChangedMessage);
    }

    private void OnImpedanceProfileChangedMessage(ImpedanceProfileChangedMessage message)
    {
        // Both the profile id and the document id must match, so messages for other profiles or
        // other documents are ignored.
        if (message.ImpedanceProfileId == Id && message.DocumentId == Document.DocumentId)
            UpdateFromSource();
    }

    /// <summary>
    /// A profile that has been removed from the stackup is missing from ImpedanceProfiles, and this
    /// returns false.
    /// </summary>
    private bool IsValidSourceObject() => Document.Stackup.ImpedanceProfiles.ContainsKey(SourceImpedanceProfile.Id);

    protected override void UpdateFromSourceCore(bool initializing)
    {
        base.UpdateFromSourceCore(initializing);

        // The base refresh has already run, but a removed profile leaves these properties at their
        // last values.
        if (!IsValidSourceObject())
            return;

        CustomName = SourceImpedanceProfile.CustomName;
        Type = SourceImpedanceProfile.Type;
        Impedance = SourceImpedanceProfile.Impedance;
        Tolerance = SourceImpedanceProfile.Tolerance;
        DisplayName = Document.StackupInfoService.GetImpedanceProfileDisplayName(SourceImpedanceProfile.Id);
        // UpdateSourceProfile casts this editor with the null-forgiving operator, so it depends on
        // the editor being present.
        CanEdit = Document.DocumentServices.ImpedanceProfileEditor is not null;

        if (parentViewModel is IIntegrationDataSource dataSource)
            dataSource.NotifyIntegrationServices();
    }

    private void UpdateSourceProfile()
    {
        // The action label is the resource text formatted with the current DisplayName.
        UpdateSource(string.Format(Resources.UIAction_ChangeImpedanceProfileProperty, DisplayName), () =>
            (Document.DocumentServices.ImpedanceProfileEditor as IImpedanceProfileEditor)!.UpdateImpedanceProfile(this)
        );
    }

    protected override IValidationResult ExternalValidateCore()
    {
        return new ValidationResult(Document.ValidationResult.ValidationContext, Document.ValidationResult.GetAnnotationsForTarget(SourceImpedanceProfile));
    }

    protected override ValidationResult GetOverallValidationResult()
    {
        // Get any validation errors related to this impedance profile OR its transmission lines
        var validationErrors = Document.ValidationResult.Errors.Where(x =>
            (x.Target is IImpedanceProfile ip && ip.Id == Id) || (x.Target is ITransmissionLine tl && tl.Id.ProfileId == Id));

        // The base result is extended in place and then returned.
        var parentResult = base.GetOverallValidationResult();

        if (validationErrors.Any())
        {
            // Only one summary annotation is added, with no target or member, however many errors
            // match.
            parentResult.Annotations.Add(new ValidationAnnotation(null, null, $"Impedance Deviation(s) found"));
        }

        return parentResult;
    }
    #endregion
}
