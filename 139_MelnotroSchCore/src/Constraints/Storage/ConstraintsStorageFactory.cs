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
        /// The constraint file of a project: Constraints.xml in the project file's folder (null
        /// when the path names no folder).
        /// </summary>
        public static string CreateConstraintFileName(string projectFile)
        {
            string parentProjectFileDirectory = System.IO.Path.GetDirectoryName(projectFile);
            return parentProjectFileDirectory == null ? null : System.IO.Path.Combine(parentProjectFileDirectory, "Constraints.xml");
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
