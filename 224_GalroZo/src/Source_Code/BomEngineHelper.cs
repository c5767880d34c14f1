/*
 * Builds a lookup from each BOM component's UniqueIdName to its parameter dictionary for the
 * focused project, compiling the project first if it needs it. The lookup is built lazily on the
 * first GetBomEngineHelper call and cached in a static field for the life of the process. Later
 * project changes are not picked up. If reading the BOM fails, the error is logged and an empty
 * map is cached instead.
 */
using System;
using System.Collections.Generic;
using SelsaRix.InternalLogger;
using Log = SelsaRix.InternalLogger.Log;
using EDP;
using RT_Workspace;
using RT_BOM2;

namespace GalroZo.Source_Code
{
        public class BomEngineHelper
        {
            private readonly Dictionary<string, IBomParameterDictionary> components;
            private static BomEngineHelper bomEngineHelper;

            public static BomEngineHelper GetBomEngineHelper()
            {
                // The check-and-assign is not synchronized. A focused project is required, because
                // a null result from GetCurrentProject makes the DM_NeedsCompile call throw before
                // anything is cached.
                if (bomEngineHelper == null)
                {
                    //BOMs  available in compiled project only,  compile if requirered
                    IProject currentProject = DataManager.GetCurrentProject() as IProject;
                    if (currentProject.DM_NeedsCompile())
                    {
                        var compileStatus = currentProject.DM_Compile();
                        Log.Info("BomEngineHelper.GetBomEngineHelper(). Current project has been complled with status: '{0}'", compileStatus);
                    }

                    // Whatever map comes back is cached, including an empty map from a failed
                    // read, so later calls never retry.
                    bomEngineHelper = new BomEngineHelper(GetComponentsMap(currentProject));
                }

                return bomEngineHelper;
            }

            /// <summary>
            /// Returns null for a null or empty id, and also when no component has that id.
            /// </summary>
            public IBomParameterDictionary GetBomComponentByUniqueId(string uniqueIdName)
            {
                if (string.IsNullOrEmpty(uniqueIdName))
                {
                    Log.Error("BomEngineHelper.GetBomComponentByUniqueId(). UniqueIdName cannot be null");
                    return null;
                }

                components.TryGetValue(uniqueIdName, out var parameterDictionary);
                return parameterDictionary;
            }

            private BomEngineHelper(Dictionary<string, IBomParameterDictionary> components)
            {
                this.components = components;
            }

            private static Dictionary<string, IBomParameterDictionary> GetComponentsMap(RT_Workspace.IProject currentProject)
            {
            var map = new Dictionary<string, IBomParameterDictionary>(); 
            try
            {
                // Any exception while querying the BOM is swallowed here, and the empty map
                // created above is returned.
                map = GetComponentsHelper(currentProject);
            }
            catch (Exception ex)
            {
                Log.Error("BomEngineHelper.GetComponentsMap(). Failed to retrieve properties from BOM Engine. error '{0}'", ex.Message);
            }

            return map;
        }

            private static Dictionary<string, IBomParameterDictionary> GetComponentsHelper(IProject currentProject)
            {
                var components = new Dictionary<string, IBomParameterDictionary>();
                var bomManager = IBomManagerFactoryHelper.GetManagerForProject(EDP.Utils.GetBomManagerFactory(), currentProject);

                // The BOM manager is refreshed before its options are changed and its schema is
                // read.
                bomManager.Update(true, true);
                IBomManagerOptions bomManagerOptions = IBomManagerHelper.GetOptions(bomManager);
                // Auto-grouping is switched off and the group order is cleared before the schema's
                // component list is fetched.
                bomManagerOptions.SetAutoGroup(false);
                bomManagerOptions.SetGroupOrder("");
                var bomComponentList = IBomSchemaHelper.GetComponents(IBomManagerHelper.GetSchema(bomManager));
                for (int i = 0; i < bomComponentList.GetCount(); i++)
                {
                    IBomParameterDictionary ibomDictionary = IBomComponentHelper.GetParameters(IBomComponentListHelper.GetItem(bomComponentList,  i));
                    string uniqueIdName = ibomDictionary.GetStrValue("UniqueIdName");
                    // Components with an empty UniqueIdName are skipped. When ids are duplicated,
                    // the first component in list order wins.
                    if (!string.IsNullOrEmpty(uniqueIdName) && !components.ContainsKey(uniqueIdName))
                    {
                        components.Add(uniqueIdName, ibomDictionary);
                    }
                }

                return components;
            }
        }
}
