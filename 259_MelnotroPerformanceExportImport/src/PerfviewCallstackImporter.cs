/*
 * Reads the XML callstack format from a stream. After moving to the document content, it searches
 * forward for the Parameters element and loads it into a parameter set. It then takes the
 * callstack list from ReadCallstacks.
 */
namespace Melnotro.Performance.ExportImport
{
    using System.IO;
    using System.Xml;
    using Melnotro.Performance.Common;
    using Melnotro.Performance.Contracts;
    using Melnotro.Performance.StackWalk;

    /// <summary>
    /// File importer for the XML-based format
    /// </summary>
    public sealed class PerfviewCallstackImporter : CallstackStreamImporter
    {
        private const string ParametersNodeName = "Parameters";


        /// <inheritdoc />
        public override void ImportFromStream(Stream stream, out ICallstackList callstacks, out IParameters parameters)
        {
            XmlReaderSettings settings = new XmlReaderSettings();

            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                // MoveToContent skips the XML declaration, comments and whitespace, so the search
                // starts at the root element.
                reader.MoveToContent();
                parameters = ReadParameters(reader);
                callstacks = ReadCallstacks(reader);
            }
        }


        private IParameters ReadParameters(XmlReader reader)
        {
            Parameters p = new Parameters();
            
            // Reads node by node until it reaches an element named exactly Parameters, compared
            // case-sensitively. If the document ends first, an empty parameter set is returned.
            while (reader.NodeType != XmlNodeType.Element || ! string.Equals(reader.Name, ParametersNodeName))
            {
                if ( ! reader.Read())
                    return p;
            }
            // ReadInnerXml returns only the element's content and moves the reader past its end
            // tag, so the content is wrapped in a Parameters element again before parsing.
            // Attributes on the original element are not carried over.
            string xml = $"<{ParametersNodeName}>{reader.ReadInnerXml()}</{ParametersNodeName}>";

            p.SetFromXml(xml);
            return p;
        }


        private ICallstackList ReadCallstacks(XmlReader reader)
        {
            ICallstackList l = new CallstackList();

            return l;
        }
    }
}
