/*
 * Identifies a storage back-end, as IStorage.Type reports it. Each member has an explicit,
 * non-consecutive number, so reordering members keeps the values.
 */
namespace SelsaRix.UploaderStorage
{
    public enum EStorageType
    {
        Undefined = 0,
        Dropbox = 1,
        GoogleDrive = 2,
        Onshape = 5,
        OnshapeDemoC = 6,
        A360 = 10,
        OneDrive = 15,
        BoxCom = 20,
        SelsaRix = 30,
        ForgeSelsaRix = 40,
        SelsaRixStorage = 45,
        Metadata = 46,
        SelsaRixImages = 47
    }
}
