/*
 * Lists where a part number can be stored, with the text shown for each. None is hidden and is the
 * zero default.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    /// <summary>
    /// ConfigurationModel.PartNumberStorage is a string, not this enum.
    /// </summary>
    public enum PartNumberStorage
    {
        [Display(DisplayName = "", Visibility = false)] None,
        [Display(DisplayName = "In the active Configuration Properties: as the \"display in Bill of Materials\"")] PartNumberUserSpecified,
        [Display(DisplayName = "In the Custom Properties: Part Number")] PartNumberCustomProperty,
        [Display(DisplayName = "In the Configuration specific Properties: Part Number")] PartNumberConfigProperty,
        [Display(DisplayName = "In the Parameters: Part Number")] ParameterObject
    }
}
