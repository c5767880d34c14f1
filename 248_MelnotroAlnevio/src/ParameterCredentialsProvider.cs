/*
 * Credentials provider backed by a connection-parameters source. It copies the source's
 * credentials while the source reports IsAvailable. Otherwise it builds credentials from the
 * default user name and password. It repeats this choice each time the source raises Updated.
 */
using System;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio
{
    class ParameterCredentialsProvider : ICredentialsProvider
    {
        private readonly IConnectionParametersProvider provider;
        private Credentials credentials;

        public ParameterCredentialsProvider(IConnectionParametersProvider parametersProvider)
        {
            provider = parametersProvider;
            InitializeFromProvider();
            
            // Subscribing after the first load means that Get returns a value as soon as the
            // constructor finishes.
            parametersProvider.Updated += ParametersProvider_Updated;
        }

        private object syncCred = new object();

        private void ParametersProvider_Updated(object sender, EventArgs e)
        {
            InitializeFromProvider();
        }

        private void InitializeFromProvider()
        {
            // Serializes reloads when Updated is raised on several threads; Get reads the field
            // without this lock.
            lock (syncCred)
            {
                if (provider.IsAvailable)
                {
                    credentials = provider.Credentials;
                }
                else
                {
                    credentials = new Credentials {UserName = DefaultConnectionParameters.UserName, Password = DefaultConnectionParameters.Password};
                }
            }
        }

        public void ClearInvalidCredentials(Credentials credentials) { }

        public Credentials Get()
        {
            return credentials;
        }
    }
}
