/*
 * Remembers the local working-copy path chosen for each remote address, stored as the
 * "WorkingCopyPath" value under a storage key equal to the remote address.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;

#nullable enable
namespace Melnotro.Vcs.Git.Services
{
    internal class SettingsService : ISettingsService
    {
        private readonly IStorageService<string> storageService;

        public SettingsService(IStorageService<string> storageService)
        {
            this.storageService = storageService;
        }
        
        private const string WorkingCopyPathSection = "WorkingCopyPath";

        public string? GetWorkingCopyPath(string remoteAddress)
        {
          // Returns null when nothing has been saved for this remote.
          return storageService.Get(remoteAddress, WorkingCopyPathSection)?.Value;
        }

        public void SaveWorkingCopyPath(string remoteAddress, string workingCopyPath)
        {
            // The success flag from Save is not passed back to the caller.
            storageService.Save(new KeyValue<string>()
                {
                    Key = remoteAddress,
                    ValueName = SettingsService.WorkingCopyPathSection,
                    Value = workingCopyPath
                });
        }
    }
}
