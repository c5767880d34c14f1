/*
 * Holds the connection and login settings of one server and copies them field by field to and from
 * their stored form. Equals compares every field, credentials included, while the hash uses only
 * Address, which equal objects always share. A new field has to be added to FromStoreData,
 * ToStoreData and Equals together; otherwise it is lost on save or ignored in comparisons.
 */
namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// The server a configuration synchronizes to: its address, how to log in to it, and whether it
    /// is a cloud server.
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Password is copied exactly as stored, together with the IsPasswordEncrypted flag;
        /// nothing here converts it.
        /// </summary>
        internal static ServerInfo FromStoreData(ServerInfoStoreData storeData) =>
            new ServerInfo
            {
                Address = storeData.Address,
                Name = storeData.Name,
                Description = storeData.Description,
                IsCloud = storeData.IsCloud,
                IsSecure = storeData.IsSecure,
                UserName = storeData.UserName,
                Password = storeData.Password,
                IsPasswordEncrypted = storeData.IsPasswordEncrypted,
                RefreshToken = storeData.RefreshToken,
                AuthServiceUrl = storeData.AuthServiceUrl,
                ItarServiceUrl = storeData.ItarServiceUrl
            };

        public string Address { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsCloud { get; set; }
        public bool IsSecure { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Travels with Password through both conversions so the stored form keeps saying how
        /// Password is held.
        /// </summary>
        public bool IsPasswordEncrypted { get; set; }
        public string RefreshToken { get; set; }
        public string AuthServiceUrl { get; set; }
        public string ItarServiceUrl { get; set; }

        internal ServerInfoStoreData ToStoreData() =>
            new ServerInfoStoreData
            {
                Address = Address,
                Name = Name,
                Description = Description,
                IsCloud = IsCloud,
                IsSecure = IsSecure,
                UserName = UserName,
                Password = Password,
                IsPasswordEncrypted = IsPasswordEncrypted,
                RefreshToken = RefreshToken,
                AuthServiceUrl = AuthServiceUrl,
                ItarServiceUrl = ItarServiceUrl
            };

        /// <summary>
        /// All string fields compare ordinally and case-sensitively, so an address that differs
        /// only in case makes the objects unequal.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is ServerInfo other &&
            Address == other.Address && Name == other.Name && Description == other.Description &&
            IsCloud == other.IsCloud && IsSecure == other.IsSecure && UserName == other.UserName &&
            Password == other.Password && IsPasswordEncrypted == other.IsPasswordEncrypted &&
            RefreshToken == other.RefreshToken && AuthServiceUrl == other.AuthServiceUrl &&
            ItarServiceUrl == other.ItarServiceUrl;

        /// <summary>
        /// A null Address hashes to 0.
        /// </summary>
        public override int GetHashCode() => Address?.GetHashCode() ?? 0;

        /// <summary>
        /// Only a null Name falls back to Address; an empty Name is shown as empty.
        /// </summary>
        public override string ToString() => Name ?? Address;
    }
}
