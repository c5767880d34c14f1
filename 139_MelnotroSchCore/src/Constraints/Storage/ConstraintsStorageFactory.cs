using System;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints.Storage
{
    public class ConstraintsStorageFactory
    {
        public enum ReaderType
        {
            Xml,
        }

        /// <summary>
        /// XML is the only storage type; any other enum value throws.
        /// </summary>
        public IConstraintsStorage CreateStorageInstance(ReaderType readerType, string projectFile)
        {
            switch (readerType)
            {
                case ReaderType.Xml:
                    return new XmlConstraintsStorage(projectFile);

                default:
                    throw new ArgumentException("Incorrect reader type");
            }
        }
    }
}
