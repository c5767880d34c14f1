using System;
using Melnotro.Infrastructure.Mapping;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>The library format with type and entity extensions; it reads 1.0 files as well.</summary>
    internal class DataContextXmlSerializer_V1_1 : DataContextXmlSerializer
    {
        public DataContextXmlSerializer_V1_1(IMapperProvider mapperProvider) : base(mapperProvider)
        {
        }

        public override Version Version => new Version(1, 1);

        public override Version MinReaderVersion => new Version(1, 0);

        protected override bool HasExtensions => true;
    }
}
