/*
 * Contract for sharing a file and its preview by invitation to email addresses under a given
 * sharing control.
 */
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.Interfaces;
public interface IA365Service
{
    Task<string> ShareWithInvitationAsync(string pathToFile, string pathToPreviewFile, string title, string comment, string[] shareToEmails, SharingControl sharingControl);
}
