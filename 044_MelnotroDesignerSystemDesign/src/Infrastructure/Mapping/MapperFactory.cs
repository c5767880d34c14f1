/*
 * Supplies AutoMapper mappers by destination kind: the first request for a kind builds and caches
 * its configuration, and every request returns a new Mapper over the cached configuration. The
 * export is shared, so one cache serves the whole composition container.
 */
using System.Collections.Generic;
using AutoMapper;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping
{
    [Export(typeof(IMapperFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MapperFactory : IMapperFactory
    {
        #region Fields

        /// <summary>
        /// Configurations are created lazily, one per MapperDestination value, and are never
        /// removed.
        /// </summary>
        private readonly Dictionary<MapperDestination, MapperConfiguration> configurations = new Dictionary<MapperDestination, MapperConfiguration>();
        private readonly object lockObject = new object();

        #endregion Fields

        #region IMapperFactory Implementation

        public IMapper GetMapper(MapperDestination type)
        {
            // The lock covers the check, the creation and the add, so concurrent first requests
            // for one kind cannot build two configurations or change the Dictionary at the same
            // time.
            lock (this.lockObject)
            {
                if (!this.configurations.ContainsKey(type))
                {
                    MapperConfiguration configuration;
                    switch (type)
                    {
                        case MapperDestination.Serialization:
                            configuration = new SerializationConfiguration();
                            break;
                        case MapperDestination.Dialogs:
                            configuration = new DialogMappingConfiguration();
                            break;
                        case MapperDestination.Templates:
                            configuration = new TemplateMappingConfiguration();
                            break;
                        case MapperDestination.SchematicPrimitiveDefaults:
                            configuration = new PrimitiveDefaultsConfiguration();
                            break;
                        default:
                            // Unlisted kinds get an empty configuration, which is cached like the
                            // others.
                            configuration = new MapperConfiguration(_ => { });
                            break;
                    }

                    this.configurations.Add(type, configuration);
                }

                // A fresh Mapper on each call; callers share only the configuration.
                return new Mapper(this.configurations[type]);
            }
        }

        #endregion IMapperFactory Implementation
    }
}
