/*
 * Status and user-data strings only, with no response payload.
 */
namespace SelsaRix.GarmeTia.Models.SelsaRixDrive
{
    public class FileOperationResponse
    {
        public string ResponseStatus { get; set; }
        public string UserData { get; set; }
    }
}
