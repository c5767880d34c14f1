/*
 * Numbers each storage provider; Undefined (0) means none was selected, and Program matches names
 * against these member names.
 */
namespace SelsaRix.UploaderStorage
{
    public enum EStorageType
    {
        Undefined=0,
        Dropbox=1,
        GoogleDrive= 2,
        Onshape= 5,
        OnshapeDemoC = 6,
        A360= 10,
        OneDrive= 15,
        BoxCom= 20,
        SelsaRix=30,
        ForgeSelsaRix=40,
        SelsaRixStorage=45
    }
}
