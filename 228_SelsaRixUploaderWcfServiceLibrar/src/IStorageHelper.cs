using System.Linq;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderStorage.SelsaRixStorage;
using System;
using SelsaRix.GarmeTia.Enums;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    internal static class IStorageHelper
    {
        /// <summary>
        /// Picks the storage provider for one request. SelsaRix and ForgeOss are built from the
        /// SelsaRix login, password and URL alone; every other type needs a cloud configuration
        /// decoded from StorageToken.
        /// </summary>
        public static IStorage CreateStorage(EStorageType storageType, Db.UploadConfiguration configuration,string documentId)
        {
            if(EStorageType.SelsaRix == storageType)
            {
                return new SelsaRixStorage(configuration.SelsaRixLogin, configuration.SelsaRixPassword, configuration.SelsaRixUrl);
            }
            else if (EStorageType.ForgeSelsaRix == storageType)
            {
              // Only ForgeOss receives documentId, and it always targets the Production
              // environment.
              return  new ForgeOssStorage(configuration.SelsaRixLogin,configuration.SelsaRixPassword,configuration.SelsaRixUrl,EApiEnvironment.Production,documentId);
            }
            else
            {
                // StorageToken is Base64 text holding JSON for a CloudConfiguration; a null token
                // or null configuration yields a null config here.
                var config = configuration?.StorageToken != null ?
                    Utils.DeserializeJSON<CloudConfiguration>(Utils.Base64Decode(configuration.StorageToken)) : null;

                // Non-SelsaRix, non-ForgeOss types cannot proceed without a cloud configuration, so
                // this throws instead of returning null.
                if(config == null)
                {
                    throw new ArgumentNullException("Cloud configuration can not be null");
                }

                IStorage storage = null;

                switch (storageType)
                {
                    case EStorageType.Dropbox:
                        {
                            storage = new DropboxStorage(config);
                            break;
                        }
                    case EStorageType.Onshape:
                    case EStorageType.OnshapeDemoC:
                        {
                            storage = new OnshapeStorage(config);
                            break;
                        }
                    case EStorageType.SelsaRixStorage:
                        {
                             // Local storage goes through the same SelsaRix storage as the SelsaRix
                             // type; the decoded cloud configuration is still required above even
                             // though it is not passed on.
                             storage = new SelsaRixStorage(configuration.SelsaRixLogin,configuration.SelsaRixPassword,configuration.SelsaRixUrl);
                            break;
                        }
                    default:
                        {
                            // Fallback for other types: scans every loaded assembly for a concrete
                            // IStorage with a constructor taking the config's runtime type,
                            // instantiates each match, and keeps the first whose Type equals the
                            // requested one. Every candidate is constructed before its Type is
                            // checked, so constructor side effects or exceptions in unrelated
                            // implementations reach this call.
                            var ctorParams = new Type[] { config.GetType() };
                            var iStorageType = typeof(IStorage);
                            storage = AppDomain.CurrentDomain.GetAssemblies()
                                .SelectMany(s => s.GetTypes())
                                .Where(type => !type.IsAbstract)
                                .Where(type => iStorageType.IsAssignableFrom(type))
                                .Where(type => null != type.GetConstructor(ctorParams))
                                .Select(t => (IStorage)Activator.CreateInstance(t, config))
                                .FirstOrDefault(s => s.Type == storageType);
                        }
                        break;
                }

                // An unmatched type is only logged; callers receive null and must check for it.
                if(null == storage)
                {
                    Log.Warn("Unsupported storage type detected. storage:'{0}'", storageType);
                }

                return storage;
            }
        }
    }
}
