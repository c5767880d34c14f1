/*
 * Credentials provider that returns the same Credentials object, given at construction, on every
 * Get and ignores reports of invalid credentials.
 */
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio
{
    public class DefaultCredentialsProvider : ICredentialsProvider
    {
        private readonly Credentials credentials;

        public DefaultCredentialsProvider(Credentials credentials)
        {
            this.credentials= credentials;
        }

        public void ClearInvalidCredentials(Credentials credentials) {}

        public Credentials Get()
        {
            return credentials;
        }
    }
}
