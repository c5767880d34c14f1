/*
 * Checks for and launches add-in updates through an updater built on a new configuration store.
 * The update check runs at most once per process. Its result is cached in a static nullable flag
 * that a lock guards.
 */
using System;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Models;

namespace GalroZo.Source_Code
{
    /// <summary>
    /// Class to incoporate the logic for updating this addin.
    /// </summary>
    public static class UpdateAddInService
    {
        static Object locker = new Object();
        static bool? addInHasUpdate;

        public static bool AddInHasUpdates()
        {
           lock (locker)
           {
              // Null means the check has not run yet. Later calls return the first answer without
              // checking again.
              if (!addInHasUpdate.HasValue)
              {
                  var configStore = new ConfigurationStore<ConfigurationModelMelnotro>();
                  MelnotroUpdater updater = new MelnotroUpdater(configStore);
                  addInHasUpdate = updater.AddInHasUpdates();
              }       

              return (bool)addInHasUpdate;
           }
        }

        public static void StartExtractorUpdate()
        {
            var configStore = new ConfigurationStore<ConfigurationModelMelnotro>();
            MelnotroUpdater updater = new MelnotroUpdater(configStore);
            updater.LaunchUpdater();
        }

    }
}
