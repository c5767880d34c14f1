/*
 * Converts an EDMD data set to and from XML, and converts history records to and from an XML
 * element in their own namespace. Saving runs the XmlSerializer into a memory buffer, reloads that
 * output as an XElement to strip nil-marked elements, then writes the result to the caller's
 * stream. Loading goes the other way: it parses the stream, rewrites certain xsi:type values and
 * boolean text, saves the patched tree to a buffer and deserializes from there. History records
 * are built and read with LINQ to XML, using one invariant-culture date pattern in both
 * directions.
 */
using Melnotro.Designer.Mechatronic.Contracts;

using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;

using IdxSchema2;
using System.Xml;
using System.Globalization;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IDataSerializationService))]
    class DataSerializationService : IDataSerializationService
    {
        /// <summary>
        /// Namespace shared by SaveData's idx prefix and by every history element built or read
        /// below.
        /// </summary>
        private const string IdxHistoryNamespace = "http://www.ptc.com/edmd/1.0/idx";
        /// <summary>
        /// Dates use abbreviated day and month names, day number, 24-hour time and a four-digit
        /// year, always with the invariant culture, so the text does not depend on the machine's
        /// locale.
        /// </summary>
        private const string IdxHistoryRecordDateFormat = "ddd MMM dd HH:mm:ss yyyy";

        public void SaveData(object data, Stream stream)
        {
            // The cast throws InvalidCastException when data is not an EDMDDataSet, before
            // anything is written.
            EDMDDataSet dataSet = (EDMDDataSet)data;
            XmlSerializer serializer = new(typeof(EDMDDataSet));
            // Each namespace gets a fixed prefix, so the output uses these prefixes rather than
            // ones the serializer would generate.
            XmlSerializerNamespaces ns = new();

            ns.Add("xsd", "http://www.w3.org/2001/XMLSchema");
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            ns.Add("administration", "http://www.prostep.org/ecad-mcad/edmd/2.0/administration");
            ns.Add("annotation", "http://www.prostep.org/ecad-mcad/edmd/2.0/annotation");
            ns.Add("computational", "http://www.prostep.org/ecad-mcad/edmd/2.0/computational");
            ns.Add("d2", "http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2");
            ns.Add("external", "http://www.prostep.org/ecad-mcad/edmd/2.0/external");
            ns.Add("foundation", "http://www.prostep.org/ecad-mcad/edmd/2.0/foundation");
            ns.Add("grouping", "http://www.prostep.org/ecad-mcad/edmd/2.0/grouping");
            ns.Add("material", "http://www.prostep.org/ecad-mcad/edmd/2.0/material");
            ns.Add("pdm", "http://www.prostep.org/ecad-mcad/edmd/2.0/pdm");
            ns.Add("property", "http://www.prostep.org/ecad-mcad/edmd/2.0/property");
            ns.Add("idx", IdxHistoryNamespace);

            // Serializing into a buffer first lets the output be reloaded and edited as a tree
            // before anything reaches the caller's stream.
            using (MemoryStream buffer = new())
            {
                serializer.Serialize(buffer, data, ns);

                // Rewind, since Serialize leaves the buffer positioned at the end of what it
                // wrote.
                buffer.Seek(0, SeekOrigin.Begin);
                XElement xd = XElement.Load(buffer);

                // Remove the elements that break the other applications

                var elementsToRemove = xd.DescendantsAndSelf()
                    .Where(x =>
                    {
                        // Matching uses the exact attribute text, so only the literal value true
                        // selects an element.
                        var nilAttribute = x.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance"));
                        return nilAttribute != null && nilAttribute.Value == "true";
                    })
                    .ToArray();

                // Matches were collected into an array first, because removing nodes while
                // DescendantsAndSelf is still being enumerated would disturb the traversal; a root
                // element carrying the marker has no parent, so Remove would throw for it.
                foreach (var element in elementsToRemove)
                {
                    element.Remove();
                }

                // The caller's stream receives only the pruned tree, never the raw serializer
                // output.
                xd.Save(stream);
            }
        }

        public object LoadData(Stream stream)
        {
            using (MemoryStream buffer = new())
            {
                XElement xd;

                // Any parse failure becomes a general Exception whose message is prefixed, with
                // the original kept as the inner exception.
                try
                {
                    xd = XElement.Load(stream);
                }
                catch (Exception e)
                {
                    throw new Exception("Error while loading design file: " + e.Message, e);
                }

                XNamespace ns = "http://www.prostep.org/ecad-mcad/edmd/2.0/foundation";
                XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace geometry = "http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2";
                XNamespace property = "http://www.prostep.org/ecad-mcad/edmd/2.0/property";

                // Only a foundation-namespace Body directly under the root is accepted; without it
                // loading stops with an exception.
                var body = xd.Element(ns + "Body");
                if (body == null)
                {
                    throw new Exception("Unable to find document body element in design file.");
                }

                // These helpers compare the xsi:type text exactly, prefix included, so the same
                // type written under another prefix is left unchanged.
                bool Is2DType(XElement x) => ((string)x.Attribute(xsi + "type")) == "foundation:EDMDCurveSet2d";
                bool IsStratum(XElement x) => ((string)x.Attribute(xsi + "type")) == "foundation:EDMDStratum";

                // Only direct Body children are retyped: foundation:EDMDCurveSet2d becomes
                // d2:EDMDCurveSet2d and foundation:EDMDStratum becomes pdm:EDMDStratum, so those
                // type names resolve through whatever namespaces the file binds to the d2 and pdm
                // prefixes.
                foreach (var item in body.Elements(ns + "CurveSet2d").Where(Is2DType))
                {
                    item.Attribute(xsi + "type").Value = "d2:EDMDCurveSet2d";
                }

                foreach (var item in body.Elements(ns + "Stratum").Where(IsStratum))
                {
                    item.Attribute(xsi + "type").Value = "pdm:EDMDStratum";
                }

                // Every property Value in the whole document is checked: capitalised True or False
                // is lowered to the XML Schema boolean form, while other text such as TRUE or
                // numbers passes through unchanged.
                foreach (var item in xd.Descendants(property + "Value"))
                {
                    var text = item.Value;
                    if (text == "True")
                    {
                        item.Value = "true";
                    }
                    else if (text == "False")
                    {
                        item.Value = "false";
                    }
                }

                // The patched tree goes to a fresh buffer and is rewound so the serializer reads
                // it from the start.
                xd.Save(buffer);
                buffer.Seek(0, SeekOrigin.Begin);

                XmlSerializer serializer = new(typeof(EDMDDataSet));
                // Returned as object, matching the type SaveData accepts; its runtime type is
                // EDMDDataSet.
                object objEDMD = serializer.Deserialize(buffer);

                return objEDMD;
            }
        }

        /// <summary>
        /// Builds the History element with LINQ to XML and converts it through ToXmlElement;
        /// DeserializeIdxHistoryRecords is the reverse.
        /// </summary>
        public XmlElement SerializeIdxHistoryRecords(HistoryRecord[] records)
        {
            var idxHistoryElement = SerializeIdxHistoryRecordsImpl(records);
            return idxHistoryElement.ToXmlElement();
        }

        private XElement SerializeIdxHistoryRecordsImpl(HistoryRecord[] records)
        {
            // Records keep their array order, and an empty array yields an empty History element.
            XElement history = new XElement(XNamespace.Get(IdxHistoryNamespace) + "History");

            foreach (HistoryRecord record in records)
            {
                XElement recordElement = SerializeHistoryRecord(record);
                history.Add(recordElement);
            }

            return history;
        }

        private XElement SerializeHistoryRecord(HistoryRecord record)
        {
            XNamespace ns = XNamespace.Get(IdxHistoryNamespace);

            // Index becomes an attribute and every other field a child element; a null string
            // field produces an empty element.
            return new XElement(ns + "HistoryRecord",
                new XAttribute("index", record.Index),
                new XElement(ns + "TransactionState", record.TransactionState),
                new XElement(ns + "Login", record.Login),
                new XElement(ns + "Date", record.Date.ToString(IdxHistoryRecordDateFormat, CultureInfo.InvariantCulture)),
                new XElement(ns + "ToolName", record.ToolName),
                new XElement(ns + "ToolRevision", record.ToolRevision),
                new XElement(ns + "Comments", record.Comments));
        }

        /// <summary>
        /// Returns null when the index attribute is missing or is not an integer, so the caller
        /// drops that record; each child element is optional, and an absent one leaves its field at
        /// the default.
        /// </summary>
        private HistoryRecord DeserializeIdxHistoryRecord(XElement historyRecordElement)
        {
            XNamespace ns = XNamespace.Get(IdxHistoryNamespace);

            XAttribute indexAttr = historyRecordElement.Attribute("index");
            if (indexAttr == null)
            {
                return null;
            }

            int index;
            if (!int.TryParse(indexAttr.Value, out index))
            {
                return null;
            }

            var record = new HistoryRecord();

            record.Index = index;

            XElement data = historyRecordElement.Element(ns + "TransactionState");
            if (data != null)
            {
                record.TransactionState = data.Value;
            }

            data = historyRecordElement.Element(ns + "Login");
            if (data != null)
            {
                record.Login = data.Value;
            }

            data = historyRecordElement.Element(ns + "Date");
            if (data != null)
            {
                // ParseExact throws FormatException for text that does not fit the pattern
                // exactly, so one bad date fails the whole read rather than skipping the record.
                record.Date = DateTime.ParseExact(data.Value, IdxHistoryRecordDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }

            data = historyRecordElement.Element(ns + "ToolName");
            if (data != null)
            {
                record.ToolName = data.Value;
            }

            data = historyRecordElement.Element(ns + "ToolRevision");
            if (data != null)
            {
                record.ToolRevision = data.Value;
            }

            data = historyRecordElement.Element(ns + "Comments");
            if (data != null)
            {
                record.Comments = data.Value;
            }

            return record;
        }

        private HistoryRecord[] DeserializeIdxHistoryRecordsImpl(XElement xe)
        {
            XNamespace ns = XNamespace.Get(IdxHistoryNamespace);

            // Only direct HistoryRecord children in the idx namespace are read, in document order.
            IEnumerable<XElement> historyRecordElements = xe.Elements(ns + "HistoryRecord");
            List<HistoryRecord> records = new List<HistoryRecord>();

            foreach (XElement historyRecordElement in historyRecordElements)
            {
                HistoryRecord record = DeserializeIdxHistoryRecord(historyRecordElement);
                if (record != null)
                {
                    records.Add(record);
                }
            }

            return records.ToArray();
        }

        /// <summary>
        /// The root element's own name is not checked, and the result may be an empty array when no
        /// record is valid.
        /// </summary>
        public HistoryRecord[] DeserializeIdxHistoryRecords(XmlElement xml)
        {
            XElement element = xml.ToXElement();
            return DeserializeIdxHistoryRecordsImpl(element);
        }
    }
}
