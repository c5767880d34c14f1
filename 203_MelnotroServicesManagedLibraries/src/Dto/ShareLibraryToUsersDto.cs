/*
 * Holds the email list that is serialized as the POST body for sharing the default library.
 */
using System.Collections.Generic;

namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    public class ShareLibraryToUsersDto
    {
        public IEnumerable<string> Emails { get; set; }
    }
}
