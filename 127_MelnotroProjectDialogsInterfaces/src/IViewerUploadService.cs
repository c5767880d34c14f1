/*
 * Uploads a file under a title and asynchronously returns a string.
 */
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IViewerUploadService
{
    Task<string> Upload(string pathToFile, string title);
}
