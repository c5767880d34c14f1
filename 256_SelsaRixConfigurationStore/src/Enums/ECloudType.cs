/*
 * Lists the cloud storage targets with their display names. Values are explicit and leave gaps, so
 * existing numbers stay fixed when members are added or reordered.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    public enum ECloudType
    {
        /// <summary>
        /// Undefined is 0, which is the value a ConfigurationModel's cloudType field holds until it
        /// is set.
        /// </summary>
        [Display(DisplayName = "")] Undefined = 0,
        [Display(DisplayName = "Dropbox")] Dropbox = 1,
        [Display(DisplayName = "Google Drive")] GoogleDrive = 2,
        [Display(DisplayName = "Onshape")] Onshape = 5,
        [Display(DisplayName = "Onshape DEMO-C", Visibility = false)] OnshapeDemoC = 6,
        [Display(DisplayName = "Autodesk A360")] A360 = 10,
        [Display(DisplayName = "Microsoft OneDrive")] OneDrive = 15,
        [Display(DisplayName = "Box.com")] BoxCom = 20,
        [Display(DisplayName = "SelsaRix", Visibility = false)] SelsaRix = 30,
        [Display(DisplayName = "SelsaRix 3DView", Visibility = false)] ForgeSelsaRix = 40,
        [Display(DisplayName = "SelsaRix Storage" )] SelsaRixStorage = 45,
    }
}
