/*
 * Holds the choices for an issue report about a part, or about empty search results when no part
 * is given, and builds a PartFeedbackReportRequest from them. Every report flag and the user
 * message also raise a change notice for IsReportReady, so a view can enable reporting once
 * anything is chosen or written. GetReportRequest copies the flags and adds a part id, the current
 * user name as the email, and a text block that combines the message, the extra details, the part
 * and the search-results state.
 */
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;

namespace Melnotro.Edp.PartSearch.Views.Dialogs.Views;

public class FeedBackReportDialogViewModel : ViewModelBase
{
    private readonly string? reportAdditionalInfo;
    private readonly ManufacturerPart? part;

    /// <summary>
    /// Starts as null despite its non-null type. IsReportReady and the report text both handle
    /// null, and the text shows it as empty.
    /// </summary>
    private string userMessage = null!;
    private bool isSearchResults;
    private bool isReportTechnicalDetails;
    private bool isReportDatasheet;
    private bool isReportImage;
    private bool isReportSymbolFootprint;
    private bool isReportPricing;
    private bool isReportAlternatives;
    private bool isReportLifecycleEndOfLife;

    public string? DisplayDescription { get; set; }

    public string UserMessage
    {
        get => userMessage;
        // Besides UserMessage itself, IsReportReady is announced as changed, as in every flag
        // setter below.
        set => SetAndNotifyChangedProperties(ref userMessage, value, nameof(IsReportReady));
    }

    public bool IsReportTechnicalDetails
    {
        get => isReportTechnicalDetails;
        set => SetAndNotifyChangedProperties(ref isReportTechnicalDetails, value, nameof(IsReportReady));
    }

    public bool IsReportDatasheet
    {
        get => isReportDatasheet;
        set => SetAndNotifyChangedProperties(ref isReportDatasheet, value, nameof(IsReportReady));
    }

    public bool IsReportImage
    {
        get => isReportImage;
        set => SetAndNotifyChangedProperties(ref isReportImage, value, nameof(IsReportReady));
    }

    public bool IsReportSymbolFootprint
    {
        get => isReportSymbolFootprint;
        set => SetAndNotifyChangedProperties(ref isReportSymbolFootprint, value, nameof(IsReportReady));
    }

    public bool IsReportPricing
    {
        get => isReportPricing;
        set => SetAndNotifyChangedProperties(ref isReportPricing, value, nameof(IsReportReady));
    }

    public bool IsReportAlternatives
    {
        get => isReportAlternatives;
        set => SetAndNotifyChangedProperties(ref isReportAlternatives, value, nameof(IsReportReady));
    }

    public bool IsReportLifecycleEndOfLife
    {
        get => isReportLifecycleEndOfLife;
        set => SetAndNotifyChangedProperties(ref isReportLifecycleEndOfLife, value, nameof(IsReportReady));
    }

    public bool IsSearchResults
    {
        get => isSearchResults;
        set => SetAndNotifyChangedProperties(ref isSearchResults, value, nameof(IsReportReady));
    }

    /// <summary>
    /// Example: with all flags false and the message "  ", this gives false. Typing "x" or ticking
    /// any flag gives true.
    /// </summary>
    public bool IsReportReady => IsReportTechnicalDetails || IsReportDatasheet || IsReportImage || IsReportSymbolFootprint ||
                                 IsReportPricing || IsReportAlternatives || IsReportLifecycleEndOfLife || IsSearchResults || !string.IsNullOrWhiteSpace(userMessage);

    public FeedBackReportDialogViewModel(ManufacturerPart? part, string? reportAdditionalInfo, bool isSearchResults)
    {
        this.part = part;
        this.reportAdditionalInfo = reportAdditionalInfo;
        // Set through the field, so no change notification is raised during construction.
        this.isSearchResults = isSearchResults;

        DisplayDescription = part is null ? "Empty search results report" : $"{part.PartNumber} {part.Manufacturer}";
    }

    public PartFeedbackReportRequest GetReportRequest()
    {
        // IsSearchResults has no field of its own in the request. It reaches the report only
        // inside AdditionalInformation.
        return new PartFeedbackReportRequest
        {
            AdditionalInformation = BuildAdditionalInformation(),
            PartId = GetPartId(),
            EmailAddress = GetEmail(),
            IsReportAlternatives = isReportAlternatives,
            IsReportImage = isReportImage,
            IsReportDatasheet = isReportDatasheet,
            IsReportLifecycleEndOfLife = isReportLifecycleEndOfLife,
            IsReportTechnicalDetails = isReportTechnicalDetails,
            IsReportSymbolFootprint = isReportSymbolFootprint,
            IsReportPricing = isReportPricing
        };
    }

    /// <summary>
    /// Falls back to 1 when there is no part or its Id is not an integer. Id "42" gives 42, and Id
    /// "abc" gives 1.
    /// </summary>
    private int GetPartId() => part == null || !int.TryParse(part.Id, out var partId) ? 1 : partId;

    private string GetEmail() => Common.Utils.GetUserName();

    private string BuildAdditionalInformation()
    {
        // nameof yields the literal labels Manufacturer and PartNumber. With part null, message
        // "Bad pin", details "x" and IsSearchResults true, the result reads "User message:\nBad
        // pin \nAdditional details:\nx \nreport for empty search results\nIsSearchResults:True".
        var partInfo = part == null ? "\nreport for empty search results" : $"\n{nameof(part.Manufacturer)}:{part.Manufacturer}, {nameof(part.PartNumber)}:{part.PartNumber}";
        return $"User message:\n{userMessage} " +
               $"\nAdditional details:\n{reportAdditionalInfo} "+ partInfo + $"\n{nameof(IsSearchResults)}:{IsSearchResults}";
    }
}
