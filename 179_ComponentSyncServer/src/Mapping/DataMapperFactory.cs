/*
 * Picks the mapper implementation from the runtime type of a synchronization configuration.
 * Component configurations get a ComponentMapper built with a mapping assistant from the service
 * locator's providers, part configurations get a PartMapper, and any other type throws
 * NotSupportedException.
 */
using System;
using LibraryMigrator.Engine.CategoryRecognizer;

namespace ComponentSync.Server.Mapping;

internal static class DataMapperFactory
{
  public static IDataMapper CreateDataMapper(ComponentSync.Core.Configuration.SynchronizationConfiguration configuration,
    ServiceLocator serviceLocator)
  {
    if (configuration is ComponentSync.Core.Configuration.ComponentSyncConfiguration componentSyncConfiguration)
    {
      // A new assistant is built on each call, and it uses the same server data provider that the
      // returned ComponentMapper receives.
      ComponentMappingAssistant mappingAssistant = new ComponentMappingAssistant(serviceLocator.ServerDataProvider,
        new CategoryRecognizerRegistry(serviceLocator.ServerDataProvider),
        new LibraryMigrator.Engine.ParameterValueConvertor(serviceLocator.ParameterValueConvertorFactory));
      return new ComponentMapper(componentSyncConfiguration, mappingAssistant, serviceLocator.ServerDataProvider);
    }

    if (configuration is ComponentSync.Core.Configuration.PartSyncConfiguration)
    {
      return new PartMapper();
    }

    throw new NotSupportedException($"Not supported type of configuration: {configuration.GetType()}");
  }
}
