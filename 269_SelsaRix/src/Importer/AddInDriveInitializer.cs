/*
 * Decides once per instance whether the drive feature is available and caches the answer in two
 * flags. With no stored user login, it treats the drive as available when the current user's
 * registry holds a non-empty Port value. With a login, it asks the web service for the user's
 * profile and looks for a "DRIVE_LICENSE" license. If the first profile request returns null, it
 * re-authenticates through CheckConnectionByAuth and requests the profile once more.
 * CheckConnectionByAuth chooses SSO or login/password authorization from the configuration and
 * reports success as a bool rather than throwing.
 */
using System;
using System.Linq;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using Microsoft.Win32;
using SelsaRix.GarmeTia.Models;

namespace SelsaRix.Importer
{
    public class AddInDriveInitializer
    {
        private readonly ConfigurationModel configuration;

        /// <summary>
        /// Cached answer; it stays false whenever the checks below throw.
        /// </summary>
        private bool isDriveAvailable;

        private bool stateResolved;

        public AddInDriveInitializer(ConfigurationModel configuration)
        {
            this.configuration = configuration;
        }

        public bool IsDriveAvailable()
        {
            if (stateResolved)
            {
                Log.Info("AddInDriveInitializer.IsDriveAvailable(). Drive availability state '{0}'", isDriveAvailable);
                return isDriveAvailable;
            }

            // Marked resolved before any check runs, so even a check that ended in an exception is
            // never repeated and later calls return the flag as it stands.
            stateResolved = true;

            if (string.IsNullOrEmpty(configuration.UserLogin))
            {
                Log.Info("AddInDriveInitializer.IsDriveAvailable(). User has not logged into drive. Checking drive installation");
                isDriveAvailable = IsDriveInstalled();
                return isDriveAvailable;
            }

            try
            {
                var api = new SelsaRixWebService(configuration);
                var profile = api.GetUserProfileInfo();

                if (profile == null)
                {
                    Log.Warn("AddInDriveInitializer.IsDriveAvailable(). Failed to retireve profile info. Re-attemtiong...");

                    // try one more
                    if (CheckConnectionByAuth(api))
                    {
                        Log.Warn("AddInDriveInitializer.IsDriveAvailable(). Successfully resolved profile info.");
                        profile = api.GetUserProfileInfo();
                    }
                }

                // Needs an exact, case-sensitive match of a license string; exceptions from the
                // service calls land in the catch and leave the flag false.
                isDriveAvailable = profile.Licenses.FirstOrDefault(l => l.Equals("DRIVE_LICENSE")) != null;

                return isDriveAvailable;
            }
            catch(Exception x)
            {
                Log.Warn("AddInDriveInitializer.IsDriveAvailable(). Failed to get profile infi '{0}'", x.Message);
            }

            return isDriveAvailable;
        }

        private bool IsDriveInstalled()
        {
            // Installation is judged only by the presence of a non-empty port; the port itself is
            // not used further.
            var port = GetDrivePort();
            return !string.IsNullOrEmpty(port);
        }

        private string GetDrivePort()
        {
            try
            {
                // Any failure while opening the key or reading Port is logged and turns into a
                // null return.
                using (var regKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Kenesto\Kenesto Drive"))
                {
                    // If the key exists Drive is installed.
                    var rawPort = regKey.GetValue("Port");
                    var port = rawPort as string;
                    if (string.IsNullOrEmpty(port))
                    {
                        // Thrown so that a missing or non-string Port goes through the same
                        // log-and-return-null path as other registry errors.
                        throw new ArgumentException("Failed to retrieve Sync Port from drive");
                    }

                    Log.Info("SelsaRix drive info successfully retrieved from registry, port " + port);
                    return port;
                }
            }
            catch (Exception x)
            {
                Log.Error("Failed to get SelsaRix drive data from registry " + x.Message);
            }

            return null;
        }


        public bool CheckConnectionByAuth(SelsaRixWebService api)
        {
            if (configuration.SSOSignIn)
            {
                try
                {
                    // Takes the second piece after splitting on "company=": "x?company=acme"
                    // yields "acme". A URL without the marker makes the index throw, and the
                    // method then returns false.
                    var splittedSsoUrl = configuration.SsoUrl.Split(new[] { "company=" }, StringSplitOptions.RemoveEmptyEntries);
                    var companyName = splittedSsoUrl[1];

                    return SelsaRix.GarmeTia.Utils.AuthorizeWithSSO(api, configuration.UrlApi, companyName, null);
                }
                catch (Exception ex)
                {
                    Log.Warn(ex, "Importer.CheckConnectionByAuth(). Failed to authorize with SSO");
                }
                return false;
            }
            else
            {
                try
                {
                    // The client description combines the CAD system display name and the
                    // extractor version, e.g. "Name: X, Version: Y".
                    api.Autorize(configuration.UserLogin,
                        configuration.UserPassword,
                        configuration.UrlApi,
                        "Name: " + ConfigurationHelper.GetCadSystemDisplayName(configuration) + ", Version: " +
                        SelsaRix.GarmeTia.Utils.GetExtractorVersion());

                    return true;
                }
                catch (APIUnauthorizedException ex)
                {
                    Log.Warn(ex, "Importer.CheckConnectionByAuth(). Failed to authorize. Most probably license has expired");

                    // On an unauthorized response it falls back to Authenticate against a login
                    // URL derived from the API URL. Only a "SUCCESS" status counts, and errors
                    // there are swallowed, so the method returns false.
                    var loginURL = SelsaRix.GarmeTia.Utils.GetLoginUrlByApiUrl(configuration.UrlApi);
                    try
                    {
                        var resAuthenticate = api.Authenticate(configuration.UserLogin, configuration.UserPassword,
                            loginURL);
                        if (resAuthenticate.status == "SUCCESS")
                            return true;
                    }
                    catch (Exception)
                    {
                        //continue
                    }
                }
                catch (Exception ex)
                {
                    // Any other authorization failure is logged and yields false.
                    Log.Warn(ex, "Please check your SelsaRix credentials and Internet access.");
                }
                return false;
            }
        }
    }
}
