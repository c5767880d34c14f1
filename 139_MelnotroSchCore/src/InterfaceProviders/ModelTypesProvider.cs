/*
 * Collects the name and description of every model type from a shared model type manager, once per
 * instance, and exposes them as pairs.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using NLog;
using RT_IntegratedLibrary;

namespace Melnotro.Sch.Core.InterfaceProviders
{
  public class ModelTypesProvider : IModelTypesProvider
  {
    static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    static readonly IModelTypeManager ModelTypeManager = EDP.Utils.LoadModelTypeManager();
    readonly List<(string, string)> models = new List<(string, string)>();
    readonly object syncObj = new object();

    public void Init()
    {
      lock (syncObj)
      {
        if (models.Count != 0)
        {
          return;
        }

        // The lock and count check make Init run once: a later call returns at once when the list
        // already has entries.
        for (int i = 0, cnt = ModelTypeManager.ModelTypeCount(); i < cnt; i++)
        {
          using (ComWrapperExt<IModelType> modelType = new ComWrapperExt<IModelType>(ModelTypeManager.ModelTypeAt(i), ModelTypeManager))
          {
            // Each COM wrapper is disposed after reading, and a null Value stores a null pair;
            // NameW becomes Category and DescriptionW becomes Model.
            models.Add((modelType.Value?.NameW(), modelType.Value?.DescriptionW()));
          }
        }

        Logger.Info(@"Model types initialized");
      }
    }

    public IEnumerable<(string Category, string Model)> GetModelTypes()
    {
      return models;
    }
  }
}
