/*
 * Writes callstacks as an XML document rooted at StackWindow. The root holds an optional
 * Parameters element and a StackSource element with Modules, Frames, Stacks and Samples sections,
 * in that order. ExportToStream first calls PrepareData to flatten the callstack list into module,
 * frame, stack and sample records, then hands each collection to one static writer. Frames refer
 * to modules by ModuleID, stacks refer to frames and callers by FrameID and CallerID, and samples
 * refer to stacks by StackID. The Modules, Frames, Stacks and Samples writers each record their
 * item count as a Count attribute and close their own element.
 */
namespace Melnotro.Performance.ExportImport
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    using Melnotro.Performance.Contracts;
    using Melnotro.Performance.ExportImport.Protobuf;


    /// <inheritdoc cref="CallstackExporter" />
    /// <summary>
    /// XML file format for the WPA, PerfView etc.
    /// </summary>
    public sealed class PerfviewCallstackExporter : CallstackStreamExporter
    {
        /// <summary>
        /// Each parameter becomes a child element named after its key, with the value as text.
        /// Every key must therefore be a valid XML element name for the writer to accept it.
        /// </summary>
        private static void WriteParametersXml(XmlWriter writer, IParameters parameters)
        {
            writer.WriteStartElement("Parameters");

            for (int i = 0; i < parameters.Count; i++)
            {
                string key = parameters.GetKey(i);
                IParameterValue paramValue = parameters.GetValue(i);
                writer.WriteStartElement(key);
                writer.WriteString(paramValue.AsString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }


        private static void WriteModulesXml(XmlWriter writer, ICollection<ModuleInfo> modules)
        {
            writer.WriteStartElement("Modules");
            writer.WriteAttributeString("Count", modules.Count.ToString());

            foreach (var module in modules)
            {
                writer.WriteStartElement("Module");
                writer.WriteAttributeString("ID", module.Id.ToString());
                // Format "X" gives uppercase hex with no prefix, so a base of 0x7FF6A000 is
                // written as 7FF6A000.
                writer.WriteAttributeString("BaseAddr", module.ModuleBase.ToString("X"));
                writer.WriteAttributeString("Size", module.Size.ToString());
                // Only the first PDB entry is written, and a module with no PDB entries gets no
                // PDB attributes at all.
                if (module.Pdb.Count > 0)
                {
                    writer.WriteAttributeString("PDBName", module.Pdb[0].PdbPath);
                    // Format "N" gives the 32 hex digits with no hyphens or braces, which are then
                    // upper-cased.
                    writer.WriteAttributeString("PDBGuid", module.Pdb[0].PdbGuid.ToString("N").ToUpper());
                    writer.WriteAttributeString("PDBAge", module.Pdb[0].PdbAge.ToString());
                }
                writer.WriteString(module.LoadPath);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }


        private static void WriteFramesXml(XmlWriter writer, ICollection<StackFrameInfo> frames)
        {
            writer.WriteStartElement("Frames");
            writer.WriteAttributeString("Count", frames.Count.ToString());

            foreach (var frame in frames)
            {
                writer.WriteStartElement("Frame");
                writer.WriteAttributeString("ID", frame.Id.ToString());
                writer.WriteAttributeString("ModuleID", frame.ModuleId.ToString());
                writer.WriteAttributeString("CodeAddr", frame.InstructionPointer.ToString("X"));
                // Empty frames have no name, so their text is "<unknown>", while their ID, module
                // ID and address are still written.
                writer.WriteString(!frame.IsEmpty ? frame.NameWithSourceLocation : "<unknown>");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }


        private static void WriteStacksXml(XmlWriter writer, ICollection<StackInfo> stacks)
        {
            writer.WriteStartElement("Stacks");
            writer.WriteAttributeString("Count", stacks.Count.ToString());

            foreach (var stack in stacks)
            {
                writer.WriteStartElement("Stack");
                writer.WriteAttributeString("ID", stack.Id.ToString());
                writer.WriteAttributeString("CallerID", stack.CallerId.ToString());
                writer.WriteAttributeString("FrameID", stack.FrameId.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }


        private static void WriteSamplesXml(XmlWriter writer, ICollection<SampleInfo> samples)
        {
            writer.WriteStartElement("Samples");
            writer.WriteAttributeString("Count", samples.Count.ToString());
            // Zero means no start time yet, so the first sample with a nonzero timestamp becomes
            // the time origin.
            long start = 0;

            foreach (var sample in samples)
            {
                if (start == 0)
                    start = sample.Timestamp;

                writer.WriteStartElement("Sample");
                writer.WriteAttributeString("ID", sample.Id.ToString());
                // Timestamps are in 100-nanosecond ticks, so a sample 25000 ticks after the origin
                // is written as 2.500 milliseconds.
                writer.WriteAttributeString("Time", new TimeSpan(sample.Timestamp - start).TotalMilliseconds.ToString("#0.000"));
                writer.WriteAttributeString("StackID", sample.StackId.ToString());
                writer.WriteAttributeString("SourceThreadID", sample.SourceThreadId.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }


        /// <inheritdoc />
        public override void ExportToStream(Stream stream, ICallstackList callstacks, IParameters? parameters)
        {
            // An empty list writes nothing to the stream, not even the root element.
            if (callstacks.Count == 0)
                return;

            PrepareData(callstacks, out var modules, out var frames, out var stacks, out var samples);

            // Output uses two-space indentation and CRLF line ends, and NewLineHandling.Replace
            // also turns line breaks inside text content into CRLF.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace
            };

            // XmlWriterSettings leaves CloseOutput at its default of false, so disposing the
            // writer leaves the caller's stream open.
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("StackWindow");
                
                if (parameters != null)
                    WriteParametersXml(writer, parameters);
                
                writer.WriteStartElement("StackSource");
                WriteModulesXml(writer, modules.Values);
                WriteFramesXml(writer, frames.Values);
                WriteStacksXml(writer, stacks);
                WriteSamplesXml(writer, samples);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.Flush();
            }
        }
    }
}
