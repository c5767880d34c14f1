/*
 * Lists the five states a loading operation can report, from waiting to success.
 */
namespace EDIF
{
    enum LoaderStatus
    {
        Waiting,
        Busy,
        Error,
        Cancelled,
        Succeed,
    }
}
