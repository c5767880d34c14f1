/*
 * Reads and writes all constraint data as one XML file beside the project file, using
 * XmlSerializer over Dto.ConstraintsData. The path is fixed when the instance is built. Reading
 * returns null for a missing or unloadable file, and writing returns whether it wrote anything.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

using NLog;

namespace Melnotro.Sch.Core.Constraints.Storage
{
    public class XmlConstraintsStorage : IConstraintsStorage
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public string ConstraintFile { get; set; }

        public XmlConstraintsStorage(string projectFile)
        {
            // Constraints.xml in the project file's folder. When the project path names no folder
            // this is null, File.Exists on null is false, and ImportConstraintData then returns
            // null.
            ConstraintFile = ConstraintsStorageFactory.CreateConstraintFileName(projectFile);
        }

        public static void Serialize(TextWriter writer, Dto.ConstraintsData constraintsData)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Dto.ConstraintsData));
            serializer.Serialize(writer, constraintsData);
        }

        public static Dto.ConstraintsData Deserialize(TextReader reader)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Dto.ConstraintsData));
            return (Dto.ConstraintsData)serializer.Deserialize(reader);
        }

        public Dto.ConstraintsData ImportConstraintData()
        {
            if (File.Exists(ConstraintFile))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(ConstraintFile))
                    {
                        return Deserialize(reader);
                    }
                }
                catch (Exception exception)
                {
                    // The error is only logged, so a corrupt or unreadable file looks to the
                    // caller like a missing one.
                    Logger.Fatal(exception);
                }
            }

            return null;
        }

        public bool ExportConstraintData(Dto.ConstraintsData instance)
        {
            FileInfo constraintFileInfo = new FileInfo(ConstraintFile);
            // A read-only file or a missing folder gives false before anything is opened; other
            // write errors are not caught and reach the caller.
            if (constraintFileInfo.Exists && constraintFileInfo.IsReadOnly)
            {
                return false;
            }
            if (!Directory.Exists(PathHelper.GetDirectoryName(ConstraintFile)))
            {
                return false;
            }

            // StreamWriter replaces any existing file, and returning inside the using still
            // disposes the writer, flushing the XML into the file before true is returned.
            using (StreamWriter writer = new StreamWriter(ConstraintFile))
            {
                Serialize(writer, instance);
                return true;
            }
        }

        public void ExportConstraintDataIfNotExists(Dto.ConstraintsData export)
        {
            if (!File.Exists(ConstraintFile))
            {
                // The bool from ExportConstraintData is dropped, so a skipped write here goes
                // unreported.
                ExportConstraintData(export);
            }
        }
    }
}
