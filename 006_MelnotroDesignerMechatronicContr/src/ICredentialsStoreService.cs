namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service used for credentials serialization/deserialization
    /// </summary>
    public interface ICredentialsStoreService
    {
        /// <summary>
        /// Serialize credentials 
        /// </summary>
        /// <param name="argumentParameters">Credentials which should be serialized</param>
        void SaveCredentials( ServerConnectionParameters argumentParameters );

        /// <summary>
        /// Deserialize credentials
        /// </summary>
        /// <returns>Previously serialized credentials</returns>
        ServerConnectionParameters LoadCredentials();

        /// <summary>
        /// Determines whether credentials are already serialized
        /// </summary>
        /// <returns>True when credentials are serialized and are loaded in the method LoadCredentials otherwise false</returns>
        bool HasSavedCredentials();
    }
}
