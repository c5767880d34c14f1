/*
 * Static helpers used across the add-in: permission and license checks, mapping an API URL to its
 * environment and that environment's login, app, client-id and endpoint values, date, Base64, URL
 * and JSON conversions, launching helper executables, and storing cached tokens on disk. Most
 * environment lookups work the same way: list the EApiEnvironment or EAuthEnviroment values, take
 * the first whose Description text appears in the URL, and fall back to Development. Tokens go
 * through a small line-based file keyed by the Base64 login; SaveTokenInTemp writes it and
 * GetTokenFromMem reads it back. AuthorizeWithMfa, AuthorizeWithSSO and GetApi tie the token
 * cache, the web service and the caller-supplied interactive flows together.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia.Enums;
using SelsaRix.GarmeTia.Models;
using static SelsaRix.GarmeTia.Models.BoMStructure.CommonBoMStructure.BoMDocument;
using SelsaRix.GarmeTia.Models.User;
using SelsaRix.GarmeTia.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Text;

namespace SelsaRix.GarmeTia
{
    /// <summary>
    /// Holds no state of its own; the only shared state touched is on-disk token and mapping files,
    /// the registry, and the process-wide ServicePointManager settings changed by the two Authorize
    /// methods.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Allows access when the profile's permission code is null or one of "w", "r" or "v"; a
        /// null profile also gives a null code through the ?. operator and so allows access.
        /// </summary>
        public static bool CheckIfAccessAllowed(SelsaRixWebService api)
        {
            try
            {
                var permissionCode = api.GetUserProfileInfo()?.PermissionCode;
                // If api service has no any permissions return true, for backward compatibility.
                // The server has to populate permissions in the response more recently.
                return permissionCode == null
                            || string.Equals(permissionCode, "w")
                            || string.Equals(permissionCode, "r")
                            || string.Equals(permissionCode, "v");
            }
            catch (Exception)
            {
                // Any exception from the profile call, such as a network failure, is swallowed
                // here, so callers only ever see false and never an exception.
                Log.Info("Utils.CheckIfAccessAllowed(). Failed to get user profile info");
            }
            return false;
        }

        /// <summary>
        /// Stricter than CheckIfAccessAllowed: only a null code or "w" passes, so "r" and "v" users
        /// may enter but not export.
        /// </summary>
        public static bool CheckIfUserCanExportData(SelsaRixWebService api)
        {
            try
            {
                var permissionCode = api.GetUserProfileInfo()?.PermissionCode;
                // If api service has no any permissions return true, for backward compatibility.
                // The server has to populate permissions in the response more recently.
                return permissionCode == null
                            || string.Equals(permissionCode, "w");
            }
            catch (Exception)
            {
                // Failures are logged at Info level and turn into a plain false result.
                Log.Info("Utils.CheckIfUserCanExportData(). Failed to get user profile info");
            }
            return false;
        }

        /// <summary>
        /// Returns IntPtr.Zero when the current process has no main window, for example when it
        /// runs hidden or as a service.
        /// </summary>
        public static IntPtr GetCurrentProcessWindowHandle()
        {
            return Process.GetCurrentProcess().MainWindowHandle;
        }

        public static string GetExtractorVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Only PARTS gets a suffix, so "Gear" becomes "Gear-Parts" for PARTS and stays "Gear" for
        /// every other type.
        /// </summary>
        public static string PrepareBOMDocumentName(string solidDocName, EBOMType bomType)
        {
            var bomDocName = EBOMType.PARTS == bomType ? "-Parts" : string.Empty;
            return $"{solidDocName}{bomDocName}";
        }

        /// <summary>
        /// The "?" is always appended, so bomId "42" gives "/spreadsheet/bom/42?" after appUrl when
        /// isMultiLevel is false and "/spreadsheet/bom/42?viewMode=multiple" when it is true.
        /// </summary>
        public static string PrepareBOMDocumentLink(string appUrl, string bomId, bool isMultiLevel = false)
        {
            string viewMode = (isMultiLevel) ? $"viewMode=multiple" : string.Empty;
            return $"{appUrl}/spreadsheet/bom/{bomId}?{viewMode}";
        }

        /// <summary>
        /// INVENTORY and FOLDER go to the inventory route and all other types to the bom route;
        /// viewMode is "multiple" only for MULTILEVEL and "single" otherwise, so FOLDER with id "7"
        /// gives "/spreadsheet/inventory/7?viewMode=single" after appUrl.
        /// </summary>
        public static string PrepareBOMDocumentLink(string appUrl, string bomId, EBOMType bomType)
        {
            return new StringBuilder(appUrl)
                .Append("/spreadsheet")
                .Append(EBOMType.INVENTORY == bomType || EBOMType.FOLDER == bomType
                            ? "/inventory/"
                            : "/bom/").Append(bomId)
                .Append("?viewMode=").Append(EBOMType.MULTILEVEL == bomType
                                                ? "multiple"
                                                : "single").ToString();
        }

        /// <summary>
        /// Reads the enum member's field by reflection and returns the text of its first
        /// DescriptionAttribute, or the member name when it has none; the environment lookups below
        /// depend on these description texts.
        /// </summary>
        public static string GetEnumDescription(Enum enumValue)
        {
            // GetField is looked up by the value's name, so the value has to match a named member
            // for the field to be found.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return enumValue.ToString();
            }
        }

        /// <summary>
        /// Returns every declared value of enum T in Enum.GetValues order, which is what decides
        /// which environment wins when several descriptions could match a URL.
        /// </summary>
        public static IEnumerable<T> EnumToList<T>()
        {
            Type enumType = typeof(T);

            // Checks the base type at run time because T is not constrained to Enum.
            if (enumType.BaseType != typeof(Enum))
            {
                throw new ArgumentException("T must be of type System.Enum");
            }

            Array enumValArray = Enum.GetValues(enumType);

            List<T> enumValList = new List<T>(enumValArray.Length);

            // Each boxed value is unboxed as int and parsed back from its numeric text, so T must
            // have int as its underlying type.
            foreach (int val in enumValArray)
            {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }

            return enumValList;
        }

        /// <summary>
        /// Finds the API environment from the URL, then casts it by numeric value to
        /// EAuthEnviroment and returns that member's description; the cast relies on both enums
        /// giving matching members the same underlying values.
        /// </summary>
        public static string GetLoginUrlByApiUrl(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return string.Empty;
            }

            // EnumToList never returns null, so this check and the ones like it below never fire.
            var enumValues = EnumToList<EApiEnvironment>();
            if (enumValues == null)
            {
                return string.Empty;
            }

            // Development is the fallback when no description occurs in the URL.
            var currentEnvironment = EApiEnvironment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                // Plain substring test, so the first listed environment whose description is
                // anywhere in the URL is chosen and the rest are not checked.
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }
            // Numeric cast, not a lookup by name: an environment value with no matching
            // EAuthEnviroment member is still cast, and GetEnumDescription is then asked about an
            // unnamed value.
            EAuthEnviroment authEnviroment = (EAuthEnviroment)currentEnvironment;
            return GetEnumDescription(authEnviroment);
        }

        /// <summary>
        /// Same URL matching as GetLoginUrlByApiUrl, but the result is cast to EAppEnvironment and
        /// that member's description is returned.
        /// </summary>
        public static string GetAppUrlByApiUrl(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return string.Empty;
            }

            var enumValues = EnumToList<EApiEnvironment>();
            if (enumValues == null)
            {
                return string.Empty;
            }

            var currentEnvironment = EApiEnvironment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }
            EAppEnvironment appEnviroment = (EAppEnvironment)currentEnvironment;
            return GetEnumDescription(appEnviroment);
        }

        /// <summary>
        /// Same URL matching again; the result is cast by value to EMfaAppEnviroment and that
        /// member's description is returned.
        /// </summary>
        public static string GetApiUrlByApiUrl(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return string.Empty;
            }

            var enumValues = EnumToList<EApiEnvironment>();
            if (enumValues == null)
            {
                return string.Empty;
            }

            var currentEnvironment = EApiEnvironment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }
            EMfaAppEnviroment mfaAppEnviroment = (EMfaAppEnviroment)currentEnvironment;
            return GetEnumDescription(mfaAppEnviroment);
        }

        /// <summary>
        /// Production gets 20001 and every other environment, including the default branch, gets
        /// 2000.
        /// </summary>
        public static int GetInventoryMaxItemsCount(string apiUrl)
        {
            var apiEnv = GetApiEnvironment(apiUrl);
            switch (apiEnv)
            {
                case EApiEnvironment.Development:
                    return 2000;
                case EApiEnvironment.Stage:
                    return 2000;
                case EApiEnvironment.Production:
                    return 20001;
                default:
                    return 2000;
            }
        }

        /// <summary>
        /// Same substring matching as the helpers above but returns the enum itself; a null or
        /// empty URL and a URL that matches nothing both give Development.
        /// </summary>
        public static EApiEnvironment GetApiEnvironment(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return EApiEnvironment.Development;
            }

            var enumValues = EnumToList<EApiEnvironment>();
            if (enumValues == null)
            {
                return EApiEnvironment.Development;
            }

            var currentEnvironment = EApiEnvironment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }

            return currentEnvironment;
        }

        /// <summary>
        /// new DateTime(ticks) has Kind Unspecified, which ToUniversalTime treats as local time, so
        /// the ticks are read as a local clock value.
        /// </summary>
        public static string ConvertDateTimeToISO8601String(long ticks)
        {
            return ConvertDateTimeToISO8601String(new DateTime(ticks));
        }

        /// <summary>
        /// Converts to UTC and formats with "K", which gives a trailing "Z" for UTC values;
        /// fractional seconds are dropped, so a round trip through ConvertISO8601StringToDateTime
        /// loses anything below one second.
        /// </summary>
        public static string ConvertDateTimeToISO8601String(DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Errors are not thrown here: an empty input and a parse failure both log and return
        /// DateTime.MinValue, which GetTokenFromMem checks for as its failure marker.
        /// </summary>
        public static DateTime ConvertISO8601StringToDateTime(string dateTime)
        {
            if (string.IsNullOrEmpty(dateTime))
            {
                Log.Error($"Utils.ConvertISO8601StringToDateTime(). dateTime is empty.");
                return DateTime.MinValue;
            }

            try
            {
                // The "K" part accepts "Z" or an offset; when one is present the parsed time is
                // converted to local time, and AssumeLocal only matters when no zone text is
                // given.
                return DateTime.ParseExact(dateTime, "yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
            }
            catch (Exception ex)
            {
                Log.Error($"Utils.ConvertISO8601StringToDateTime(). Failed to convert dateTime {dateTime} into ISO8601 with message {ex.Message}. Culture {CultureInfo.CurrentCulture}");
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Percent-encodes reserved characters, so "a b&amp;c" becomes "a%20b%26c"; UrlDecode
        /// reverses it.
        /// </summary>
        public static string UrlEncode(this string param)
        {
            return Uri.EscapeDataString(param);
        }

        public static string UrlDecode(this string param)
        {
            return Uri.UnescapeDataString(param);
        }

        /// <summary>
        /// Null or empty input gives an empty string instead of throwing; other text is encoded as
        /// UTF-8 bytes first.
        /// </summary>
        public static string Base64Encode(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            var bytes = Encoding.UTF8.GetBytes(inputString);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Null or empty input gives an empty string; text that is not valid Base64 makes
        /// Convert.FromBase64String throw a FormatException, which reaches the caller.
        /// </summary>
        public static string Base64Decode(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return string.Empty;
            }
            var bytes = Convert.FromBase64String(inputString);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Any failure, including a null input or malformed JSON, is caught and turned into
        /// default(T), so callers cannot tell a failed parse from a literal null.
        /// </summary>
        public static T DeserializeJSON<T>(this string inputString)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(inputString);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Strips the "password" and "selsaRixPassword" properties from a JSON object body and
        /// returns the body re-serialized, or unchanged when neither property is present.
        /// </summary>
        public static string RemovePassword(this string body)
        {
            // JObject.Parse throws when the body is not a JSON object, and that exception goes to
            // the caller.
            object t = JObject.Parse(body);
            var passwordProperties = new List<string> { "password", "selsaRixPassword" };

            if (t is JObject jObject && jObject.Properties().Any(property => passwordProperties.Contains(property.Name)))
            {
                passwordProperties.ForEach((passwordProperty) =>
                {
                    try
                    {
                        // When only one of the two names is present, Property returns null for the
                        // other and the exception from Remove is swallowed, so each name is
                        // removed independently.
                        jObject.Property(passwordProperty).Remove();
                    }
                    catch
                    {
                    }
                });
                // Re-serializing with default settings may change whitespace and formatting
                // compared with the input even though only the password properties are removed.
                body = jObject.ToJSON();
            }
            else if (t is IDictionary<string, object> dict && passwordProperties.Any(passwordProperty => dict.ContainsKey(passwordProperty)))
            {
                passwordProperties.ForEach((passwordProperty) =>
                {
                    try
                    {
                        dict.Remove(passwordProperty);
                    }
                    catch
                    {
                    }
                });
                body = dict.ToJSON();
            }

            return body;
        }

        /// <summary>
        /// Serializes with Json.NET's default settings, with no indentation.
        /// </summary>
        public static string ToJSON(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static bool CheckHTTPURL(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var result)
                && result.Scheme == Uri.UriSchemeHttp;
        }

        /// <summary>
        /// Same test as CheckHTTPURL but for the https scheme only.
        /// </summary>
        public static bool CheckHTTPSURL(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var result)
                && result.Scheme == Uri.UriSchemeHttps;
        }

        /// <summary>
        /// Returns the folder that holds the executing assembly; RunFolderExtractor starts its
        /// search from the parent of this folder.
        /// </summary>
        public static string GetExecutingFolder()
        {
            string path = Assembly.GetExecutingAssembly().Location;
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Builds ApplicationData\SelsaRix\productName with literal backslashes, so the result is a
        /// Windows path for the current user's roaming profile.
        /// </summary>
        public static string GetProductDataFolder(string productName)
        {
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\SelsaRix\\{productName}";
        }

        public static string GetLogFolder(string productName)
        {
            return $"{GetProductDataFolder(productName)}\\Logs";
        }

        /// <summary>
        /// Starts the Monitor executable from the fixed Program Files location with the given
        /// arguments and returns at once; nothing happens when the file is missing.
        /// </summary>
        public static void RunMonitor(string arguments = null)
        {
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            var uploader = Path.Combine(Path.Combine(programFiles, "SelsaRix", "BackgroundUploader"), "SelsaRix Monitor.exe");
            if (File.Exists(uploader))
            {
                // Disposing the Process object only frees the handle; the started program keeps
                // running and is not waited for.
                using (Process process = new Process())
                {
                    process.StartInfo = new ProcessStartInfo(uploader, arguments)
                    {
                        UseShellExecute = true
                    };
                    process.Start();
                }
            }
        }

        /// <summary>
        /// The JSON payload is Base64-encoded so message text with spaces or quotes stays inside a
        /// single "showBalloonTip:" command-line argument.
        /// </summary>
        public static void RunMonitorBalloonTip(string message, string url = null)
        {
            var serialized = new { message, url }.ToJSON();
            var base64Message = serialized.Base64Encode();
            var args = $"showBalloonTip:{base64Message}";
            Utils.RunMonitor(args);
        }

        /// <summary>
        /// Searches every folder below the parent of the executing folder and runs the first
        /// SelsaRixFolderExtractor.exe found; nothing happens when no match is found.
        /// </summary>
        public static void RunFolderExtractor(string arguments = null)
        {
            var applicationPath = Utils.GetExecutingFolder();
            string pathPart = $"{applicationPath}\\..";
            var executableFile = Directory.EnumerateFiles(pathPart, "SelsaRixFolderExtractor.exe", SearchOption.AllDirectories).FirstOrDefault();
            if (executableFile != null)
            {
                using (Process process = new Process())
                {
                    process.StartInfo = new ProcessStartInfo(executableFile, arguments)
                    {
                        UseShellExecute = true
                    };
                    process.Start();
                }
            }
        }

        /// <summary>
        /// UseShellExecute makes the shell open the URL with whatever the system has registered for
        /// it, usually the default browser.
        /// </summary>
        public static void GoToUrl(string url)
        {
            using (Process process = new Process())
            {
                process.StartInfo = new ProcessStartInfo(url)
                {
                    UseShellExecute = true
                };
                process.Start();
            }
        }

        /// <summary>
        /// Writes a token file under ApplicationData\SelsaRix\tokens named by the Base64 login:
        /// line one the access token, line two the UTC expiry, then the refresh token and the
        /// company id, each only when it is non-empty. GetTokenFromMem reads the same layout.
        /// </summary>
        public static void SaveTokenInTemp(string login, string accessToken, DateTime expiresAt, string refreshToken = null, string companyId = null)
        {
            // Stops only when both login and accessToken are empty; if one of them is set, the
            // method goes on.
            if (string.IsNullOrEmpty(login) && string.IsNullOrEmpty(accessToken))
            {
                Log.Error($"Utils.SaveTokenFromMem(). Failure to save token in memory, because login or accessToken is empty.");
                return;
            }

            try
            {
                var base64LoginName = Utils.Base64Encode(login);
                var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // A process running as the SYSTEM account has its own ApplicationData, so the
                // token goes under the user profile that GetPathToAppDataFolder finds instead.
                if (WindowsIdentity.GetCurrent().IsSystem)
                {
                    appDataPath = GetPathToAppDataFolder();
                }

                var fileName = Path.Combine(appDataPath, "SelsaRix", "tokens", base64LoginName);

                if (!string.IsNullOrEmpty(fileName))
                {
                    Log.Info("Utils.SaveTokenInTemp(). Generated token full file name '{0}'", fileName);
                }

                // The expiry is stored as ISO 8601 text, not Base64; the variable name aside,
                // ConvertISO8601StringToDateTime parses exactly this format back.
                var base64ExpiresAt = Utils.ConvertDateTimeToISO8601String(expiresAt);
                if (string.IsNullOrEmpty(base64ExpiresAt))
                {
                    Log.Error("Utils.SaveTokenFromMem(). Failed to convert date time to ISO8601");
                }

                // Both folder levels are created before the file because File.Create cannot create
                // missing parent directories.
                if (!Directory.Exists(Path.Combine(appDataPath, "SelsaRix")))
                {
                    var directoryPath = Path.Combine(appDataPath, "SelsaRix");
                    Log.Warn("Utils.SaveTokenFromMem(). Directory does not exist, attempting to create directory " + directoryPath);
                    Directory.CreateDirectory(directoryPath);
                }

                if (!Directory.Exists(Path.Combine(appDataPath, "SelsaRix", "tokens")))
                {
                    var directoryPath = Path.Combine(appDataPath, "SelsaRix", "tokens");
                    Log.Warn("Utils.SaveTokenFromMem(). Directory does not exist, attempting to create directory " + directoryPath);
                    Directory.CreateDirectory(directoryPath);
                }

                // The file must exist before the write below, because FileMode.Truncate throws
                // FileNotFoundException on a missing file.
                if (!File.Exists(fileName))
                {
                    Log.Error("Utils.SaveTokenFromMem(). Files " + fileName + " does not exist, attempting to create.");
                    File.Create(fileName).Close();
                }
                
                using (FileStream memoryFile = new FileStream(fileName, FileMode.Truncate, FileAccess.Write, FileShare.Write))
                using (StreamWriter writer = new StreamWriter(memoryFile))
                {
                    // Line breaks are bare "\n"; StreamReader.ReadLine in GetTokenFromMem accepts
                    // them, so the two stay compatible.
                    writer.Write(
                        accessToken + "\n" +
                        base64ExpiresAt + 
                        (!string.IsNullOrEmpty(refreshToken) ? "\n" + refreshToken : string.Empty) +
                        (!string.IsNullOrEmpty(companyId) ? "\n" + companyId : string.Empty)
                        );
                }
            }
            catch (Exception e)
            {
                // All I/O failures end here and are only logged, so the caller is never told that
                // the token was not saved.
                Log.Error(e, $"Utils. SaveTokenInTemp. {e.Message}");
            }
        }

        /// <summary>
        /// Returns access token, expiry and refresh token, first from the file named by the Base64
        /// login and, if that file is missing, from any token file whose fourth line equals
        /// companyId; null when nothing matches or anything throws.
        /// </summary>
        public static Tuple<string, DateTime, string> GetTokenFromMem(string login, string companyId = null)
        {
            if (string.IsNullOrEmpty(login) && string.IsNullOrEmpty(companyId))
            {
                return null;
            }

            try
            {
                // With an empty login Base64Encode returns an empty string, so fileName becomes
                // the tokens folder itself, File.Exists is false for a folder, and the lookup goes
                // on to the company-id scan.
                var base64LoginName = Utils.Base64Encode(login);
                var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (WindowsIdentity.GetCurrent().IsSystem)
                {
                    appDataPath = GetPathToAppDataFolder();
                }

                var tokenFolderPath = Path.Combine(appDataPath, "SelsaRix", "tokens");
                var fileName = Path.Combine(tokenFolderPath, base64LoginName);

                if (File.Exists(fileName))
                {
                    string accessToken;
                    DateTime expiredAt;
                    string refreshToken;

                    using (FileStream memoryFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (StreamReader reader = new StreamReader(memoryFile))
                    {
                        // Missing lines come back as null; a null expiry line is logged by
                        // ConvertISO8601StringToDateTime and becomes DateTime.MinValue.
                        accessToken = reader.ReadLine();
                        expiredAt = ConvertISO8601StringToDateTime(reader.ReadLine());
                        refreshToken = reader.ReadLine();
                    }

                    // These checks only log: the tuple is still returned with an empty token or a
                    // MinValue expiry, and callers have to check those values themselves.
                    if (string.IsNullOrEmpty(accessToken))
                    {
                        Log.Error($"Utils.GetTokenFromMem(). Failed to retrieve access token");
                    }

                    if (expiredAt.Equals(DateTime.MinValue))
                    {
                        Log.Error($"Utils.GetTokenFromMem(). Failed to retrive token creation date.");
                    }

                    return new Tuple<string, DateTime, string>(accessToken, expiredAt, refreshToken);
                }
                else if (!string.IsNullOrEmpty(companyId))
                {
                    // If there is no needed file without company Id, we must find token with passed company Id.

                    var directoryInfo = new DirectoryInfo(tokenFolderPath);
                    // Files are read in the order GetFiles returns them and the first company-id
                    // match wins.
                    var files = directoryInfo.GetFiles();

                    foreach (var oneFile in files)
                    {
                        string accessToken;
                        DateTime expiredAt;
                        string refreshToken;
                        string targetCompanyId;

                        using (FileStream memoryFile = new FileStream(oneFile.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        using (StreamReader reader = new StreamReader(memoryFile))
                        {
                            accessToken = reader.ReadLine();
                            expiredAt = ConvertISO8601StringToDateTime(reader.ReadLine());
                            refreshToken = reader.ReadLine();
                            targetCompanyId = reader.ReadLine();
                        }

                        // Plain string comparison, so a file with fewer than four lines gives a
                        // null company id and never matches a non-empty companyId.
                        if (targetCompanyId != companyId)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(accessToken))
                        {
                            Log.Error($"Utils.GetTokenFromMem(). Failed to retrieve access token");
                        }

                        if (expiredAt.Equals(DateTime.MinValue))
                        {
                            Log.Error($"Utils.GetTokenFromMem(). Failed to retrive token creation date.");
                        }

                        var result = new Tuple<string, DateTime, string>(accessToken, expiredAt, refreshToken);
                        return result;
                    }
                }

                // Reached both when the named file is missing and when no file matched the company
                // id.
                Log.Error("Utils.GetTokenFromMem(). File " + fileName + " does not exist.");
                return null;
            }
            catch (Exception e)
            {
                Log.Error(e, $"Utils. GetTokenFromMem. {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Reads the second dot-separated segment of a JWT and decodes it from Base64url into its
        /// JSON text; a value with no dot makes tokenParts[1] throw.
        /// </summary>
        public static string GetJsonFromToken(string tokenValue)
        {
            string[] tokenParts = tokenValue.Split('.');
            string bodyEncoding = tokenParts[1];
            int bodyEncodingLength = bodyEncoding.Length % 4;
            // Base64url drops padding and uses "-" and "_", so padding is added back and the
            // characters swapped: a 10-character segment has 10 % 4 = 2, gets "====".Substring(2)
            // = "==", and becomes 12 characters.
            var paddedBodyEncoding = (bodyEncodingLength == 0 ? bodyEncoding : bodyEncoding + "====".Substring(bodyEncodingLength)).Replace("_", "/").Replace("-", "+");
            var unBase64TokenBody = Convert.FromBase64String(paddedBodyEncoding);
            var bodyJsonString = Encoding.UTF8.GetString(unBase64TokenBody);
            return bodyJsonString;
        }

        /// <summary>
        /// Matches the URL against the EAuthEnviroment descriptions and returns the client id
        /// stored in Resources for that environment; a null or empty URL gives null.
        /// </summary>
        public static string GetClientId(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return null;
            }

            var enumValues = EnumToList<EAuthEnviroment>();
            var currentEnvironment = EAuthEnviroment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }

            var clientId = string.Empty;
            // Environments other than the three listed keep clientId as an empty string.
            switch (currentEnvironment)
            {
                case EAuthEnviroment.Development:
                    clientId = Resources.dev_ClientId;
                    break;
                case EAuthEnviroment.Stage:
                    clientId = Resources.stage_ClientId;
                    break;
                case EAuthEnviroment.Production:
                    clientId = Resources.prod_ClientId;
                    break;
            }

            return clientId;
        }

        /// <summary>
        /// Same matching as GetClientId, but returns the auth endpoint resource for Development,
        /// Stage or Production, an empty string for any other value, and null for a null or empty
        /// URL.
        /// </summary>
        public static string GetAuthEndPoint(string apiUrl)
        {
            if (string.IsNullOrEmpty(apiUrl))
            {
                return null;
            }

            var enumValues = EnumToList<EAuthEnviroment>();
            var currentEnvironment = EAuthEnviroment.Development;
            foreach (var environment in enumValues)
            {
                var description = GetEnumDescription(environment);
                if (apiUrl.Contains(description))
                {
                    currentEnvironment = environment;
                    break;
                }
            }

            var authEndpoint = string.Empty;
            switch (currentEnvironment)
            {
                case EAuthEnviroment.Development:
                    authEndpoint = Resources.dev_authEndPoint;
                    break;
                case EAuthEnviroment.Stage:
                    authEndpoint = Resources.stage_authEndPoint;
                    break;
                case EAuthEnviroment.Production:
                    authEndpoint = Resources.prod_authEndPoint;
                    break;
            }

            return authEndpoint;
        }

        /// <summary>
        /// Reads the port from the 64-bit view of HKLM so a 32-bit process still sees the 64-bit
        /// key; returns -1 on any failure.
        /// </summary>
        public static int TryReadPortFromRegistry()
        {
            var registyPathToService = "SOFTWARE\\SelsaRix\\SelsaRixWindowsService";
            try
            {
                using (var hive = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                using (var key = hive.OpenSubKey(registyPathToService, false))
                {
                    // A missing key makes key null and throws NullReferenceException, and a value
                    // stored as anything but a DWORD fails the int cast; both are caught below.
                    var port = (int)key.GetValue("SelsaRix_Port");
                    return port;
                }
            }
            catch (Exception e)
            {
                Log.Warn("Utils.TryReadPortFromRegistry(). Failed to read port from registry, message '{0}'", e.Message);
            }

            return -1;
        }

        /// <summary>
        /// Returns the whole file text, or null when the file is missing or reading throws; an
        /// empty file gives an empty string, not null.
        /// </summary>
        public static string TryReadFile(string fullFileName)
        {
            try
            {
                if (File.Exists(fullFileName))
                {
                    return File.ReadAllText(fullFileName);
                }
            }
            catch (Exception e)
            {
                Log.Error("Utils.TryReadFile(). Failed to read file '{0}' with error '{1}'", fullFileName, e.Message);
            }

            return null;
        }
        /// <summary>
        /// Decimal units of 1000, not 1024: 2,500,000,000 bytes gives 2.5.
        /// </summary>
        public static decimal BytesToGigabytes(decimal bytes)
        {
            return (bytes / 1000) / 1000 / 1000;
        }

        /// <summary>
        /// Removes every backslash from the root, so "C:\" becomes "C:" and a UNC root such as
        /// "\\server\share" becomes "servershare".
        /// </summary>
        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(path).Replace("\\", "");
        }

        /// <summary>
        /// Swaps the first "://api" host prefix for "://bom" and appends the query parts as they
        /// are, with no separators added, so callers must include "?", "&amp;" or "/" themselves.
        /// </summary>
        public static string GetSelsaRixUrl(string url, params string[] querry)
        {
            var result = new StringBuilder(url);
            // StringBuilder.Replace changes every occurrence, though a URL normally has one scheme
            // separator.
            result.Replace("://api", "://bom");

            foreach (var part in querry)
            {
                result.Append(part);
            }

            return result.ToString();
        }


        /// <summary>
        /// Looks up itemId in the "references" object of
        /// CommonApplicationData\SelsaRix\objectId.json; returns an empty string when the file or
        /// the key is missing.
        /// </summary>
        public static string GetMappingValue(string objectId, string itemId)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SelsaRix\" + objectId + ".json");
            if (File.Exists(path))
            {
                var jsonMapping = string.Empty;
                using (FileStream info = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (StreamReader reader = new StreamReader(info))
                {
                    jsonMapping = reader.ReadToEnd();
                }

                var result = JObject.Parse(jsonMapping);
                // A file without a "references" property makes this line throw, and the exception
                // is not caught here.
                var references = result["references"].ToObject<Dictionary<string, string>>();
            
                if (references.ContainsKey(itemId))
                {
                    return references[itemId];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Order of attempts: a password login for a session token, then a token fetched through
        /// GetToken, then a refresh, and only when those fail the caller's interactive flow with
        /// the session token. errorMessage is set only when the session token is missing.
        /// </summary>
        public static bool AuthorizeWithMfa(SelsaRixWebService api, string url, string login, string password, Func<string, bool> performAuthorizationFlow, out string errorMessage)
        {
            errorMessage = string.Empty;

            // These ServicePointManager settings are process-wide and affect every later HTTP call
            // in the process, not only this login.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            string mfaAppEnvironment = GetLoginUrlByApiUrl(url);
            var tokenInfo = api.Authenticate(login, password, mfaAppEnvironment);

            if (tokenInfo != null)
            {
                var sessionToken = tokenInfo.sessionToken;
                if (string.IsNullOrEmpty(sessionToken))
                {
                    // The status text is lowercased before the "locked" test, so "LOCKED_OUT" and
                    // "Locked" both give the locked-account message.
                    errorMessage += tokenInfo.status.ToLower().Contains("locked") ? "Probably the account is locked. Contact the administrator to unlock it." : "Something unexpected happened while connecting to SelsaRix!";
                    return false;
                }

                // Must run before the Token check below, because that check reads the token this
                // call leaves on the api object.
                api.GetToken(false);

                if (!string.IsNullOrEmpty(api.Token) && api.IsTokenValid())
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(api.RefreshToken))
                {
                    if (api.RefreshAccessToken(url))
                    {
                        return true;
                    }
                }

                // When the login call returns null the method returns false before this point, so
                // the callback runs only after a session token was received.
                return performAuthorizationFlow(sessionToken);
            }

            return false;
        }

        /// <summary>
        /// SSO variant: fetches the company's identity provider, loads any cached token for the
        /// login and company, then tries the valid token, then a refresh, and finally the callback.
        /// Returns false only when the provider lookup returns null.
        /// </summary>
        public static bool AuthorizeWithSSO(SelsaRixWebService api, string url, string companyId, Func<IdentityProvider, bool> performAuthorizationFlow = null)
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var provider = api.RetrieveIdentityProviderInfo(companyId);
            if (provider != null)
            {
                // Loading the cached token into the api here is what lets the IsTokenValid check
                // below succeed without prompting the user.
                var tokenFromMem = GetTokenFromMem(api.Login, companyId);
                if (tokenFromMem != null)
                {
                    var accessToken = tokenFromMem.Item1;
                    var expiresAt = tokenFromMem.Item2;
                    var refreshToken = tokenFromMem.Item3;
                    api.SetTokenData(accessToken, expiresAt, refreshToken);
                }

                if (!string.IsNullOrEmpty(api.Token) && api.IsTokenValid())
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(api.RefreshToken))
                {
                    if (api.RefreshAccessToken(url))
                    {
                        return true;
                    }
                }

                // The delegate is optional in the signature but is invoked without a null check,
                // so a caller that leaves it out must be sure one of the token paths above
                // succeeds.
                return performAuthorizationFlow(provider);
            }

            return false;
        }

        /// <summary>
        /// Used when running as SYSTEM: goes up from CommonApplicationData to its parent, finds the
        /// "Users" folder there, and takes the first profile that already has
        /// AppData\Roaming\SelsaRix. Any failure gives an empty string.
        /// </summary>
        private static string GetPathToAppDataFolder(bool additionalSearch = true)
        {
            try
            {
                // Name matching is exact and case-sensitive, so only a folder named exactly
                // "Users" is found; if there is none, usersFolder is null and the next call throws
                // into the catch.
                var usersFolder = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData))
                    .Parent
                    .GetDirectories()
                    .FirstOrDefault(directory => directory.Name.Equals("Users"));

                // Takes the first profile in enumeration order that has the folder, so with
                // several such users the result depends on directory order.
                var currentUser = usersFolder
                    .GetDirectories()
                    .FirstOrDefault(user => Directory.Exists(Path.Combine(user.FullName, "AppData\\Roaming\\SelsaRix")));

                // An empty result makes the callers' Path.Combine produce a relative
                // "SelsaRix\tokens\..." path.
                if (currentUser == null)
                {
                    return string.Empty;
                }

                var pathToCurrentUserAppData = Path.Combine(currentUser.FullName, "AppData\\Roaming\\");

                if (!Directory.Exists(pathToCurrentUserAppData))
                {
                    return string.Empty;
                }

                return pathToCurrentUserAppData;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a web service from the configuration and returns it once it holds a valid token
        /// and a PRO, TEAM or COMPANY license; returns null when login, password or API URL is
        /// missing, when authorization or the license check fails, or on any exception.
        /// </summary>
        public static SelsaRixWebService GetApi(ConfigurationModel configuration)
        {
            var api = new SelsaRixWebService(configuration);
            //Check any mandatory configuration values
            if (string.IsNullOrEmpty(configuration.UserLogin) || string.IsNullOrEmpty(configuration.UserPassword) || string.IsNullOrEmpty(configuration.UrlApi))
            {
                Log.Warn($"Utils.GetApi(). Inventor's configuration is not set.");
                return null;
            }

            try
            {
                api.GetToken(false);

                if (!api.IsTokenValid())
                {
                    // On this branch the api is returned right after a successful Autorize,
                    // without the license check that the valid-token branch runs below.
                    return api.Autorize(configuration.UserLogin, configuration.UserPassword, configuration.UrlApi, $"Name: {ConfigurationStore.Models.ConfigurationHelper.GetCadSystemDisplayName(configuration)}, Version: {GetExtractorVersion()}") ? api : null;
                }

                var userProfile = api.GetUserProfileInfo();
                // A null profile or a null license list also counts as an invalid license.
                if (userProfile?.Licenses == null || !(userProfile.Licenses.Contains("PRO_LICENSE") || userProfile.Licenses.Contains("TEAM_LICENSE") || userProfile.Licenses.Contains("COMPANY_LICENSE")))
                {
                    Log.Warn("Utils.GetApi(). Invalid license");
                    return null;
                }

                return api;
            }
            catch (Exception)
            {
                Log.Warn("Utils.GetApi(). Failed to instantiate api object");
            }

            return null;
        }

        /// <summary>
        /// Uses a throwaway service with an empty login and password, so only reachability of
        /// apiUrl is tested, not the credentials.
        /// </summary>
        public static bool CheckConnection(string apiUrl)
        {
            var api = new SelsaRixWebService(string.Empty, string.Empty, apiUrl);
            return api.CheckConnection();
        }

        /// <summary>
        /// djb2-style hash: each step computes hash * 33 + char, then clears the sign bit so the
        /// result is never negative; for "a", 5381 * 33 + 97 = 177670.
        /// </summary>
        public static int DJB2HashCode(string str)
        {
            int hash = 5381;

            foreach (char currentChar in str)
            {
                // Runs in the default unchecked context, so overflow wraps silently before the
                // mask is applied instead of throwing.
                hash = ((hash << 5) + hash) + currentChar;
                hash &= int.MaxValue;
            }

            return hash;
        }

        /// <summary>
        /// Depth-first, parent before children: A with children B and C, followed by D, flattens to
        /// A, B, C, D; the items are not copied and nested lists stay attached to their parents.
        /// </summary>
        public static List<Item> GetFlattenedItems(List<Item> items)
        {
            List<Item> allDocumentItems = new List<Item>();

            void FlattenItems(List<Item> currentItems)
            {
                foreach (var item in currentItems)
                {
                    allDocumentItems.Add(item);
                    // Null or empty child lists end the recursion; a null top-level list throws in
                    // the foreach.
                    if (item.items != null && item.items.Count > 0)
                    {
                        FlattenItems(item.items);
                    }
                }
            }

            FlattenItems(items);

            return allDocumentItems;
        }
    }
}
