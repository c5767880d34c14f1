/*
 * Sets the library format to version 1.0. It reads only 1.0 documents and writes only types and
 * entities, so Serialize refuses any context that holds an extension.
 */
using System;
using Melnotro.Infrastructure.Mapping;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>The first library format: types and entities, no extensions.</summary>
    internal class DataContextXmlSerializer_V1_0 : DataContextXmlSerializer
    {
        public DataContextXmlSerializer_V1_0(IMapperProvider mapperProvider) : base(mapperProvider)
        {
        }

        public override Version Version => new Version(1, 0);

        public override Version MinReaderVersion => new Version(1, 0);

        protected override bool HasExtensions => false;
    }
}
