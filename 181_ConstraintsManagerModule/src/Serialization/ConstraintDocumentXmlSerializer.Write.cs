/*
 * Writes a whole constraint document, or a single constraint set, as XML, and reads a single set
 * back. The whole-document Serialize writes the settings, the scope expressions, the constraint
 * sets grouped by kind and then the remaining sections, each through WriteSection and a
 * per-section writer. The single-set Serialize overloads wrap one set in a root element named
 * after its kind through WriteAlone. The matching Deserialize methods go through ReadAlone, which
 * fills the board lookups, checks the root, reads the first-level set element and clears the
 * lookups. The element keys and the namespace a set is written with must match those its reader
 * checks, or the read returns null.
 */
using System.IO;
using System.Xml;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Module.Serilization;

namespace ConstraintsManager.Module.Serialization
{
    /// <summary>
    /// The document's XML in the order Deserialize reads it (settings, scope expressions, the
    /// constraint sets before the items that name them, the matrix, physical and electrical
    /// assignments, advanced rule names, net groups, clearance filters), and one constraint set
    /// alone, under a root of its kind.
    /// </summary>
    internal partial class ConstraintDocumentXmlSerializer
    {
        public void Serialize(Stream stream, IConstraintDocument document)
        {
            // Indentation is set for the whole document only. WriteAlone uses default settings, so
            // a single set is written unindented and without an XML declaration.
            using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true });
            writer.WriteStartDocument();
            writer.WriteStartElement(DocumentElementName, XmlNamespace);

            writer.WriteStartElement(SettingsKey);
            // The unit system written is the repository's current one when saving, not a value
            // taken from the document.
            writer.WriteAttributeString(UnitSystemKey, settingsRepository.GetCurrentUnitSystem().ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(ScopeExpressionsKey);
            foreach (var scopeExpression in document.ExpressionScopes.Values)
            {
                WriteScopeExpression(writer, scopeExpression);
            }
            writer.WriteEndElement();

            // All four set kinds share one wrapper element, and each kind gets its own section
            // inside it. Sets are written before the matrix and item sections that name them.
            writer.WriteStartElement(ConstraintSetsKey);
            WriteSection(writer, ClearanceConstraintSetsKey, document.ClearanceConstraintSets, WriteClearanceConstraintSet);
            WriteSection(writer, PhysicalConstraintSetsKey, document.PhysicalConstraintSets, WritePhysicalConstraintSet);
            WriteSection(writer, ElectricalNetsConstraintSetsKey, document.ElectricalNetsConstraintSets, WriteElectricalNetsConstraintSet);
            WriteSection(writer, ElectricalDiffPairsConstraintSetsKey, document.ElectricalDiffPairsConstraintSets, WriteElectricalDiffPairsConstraintSet);
            writer.WriteEndElement();

            // These sections take the whole document, so each writer chooses what to emit. Only
            // clearance filters go through the generic overload with a collection.
            WriteSection(writer, ClearanceMatrixKey, document, WriteMatrixItems);
            WriteSection(writer, PhysicalKey, document, WritePhysicalItems);
            WriteSection(writer, ElectricalNetsKey, document, WriteElectricalNetsItems);
            WriteSection(writer, ElectricalDiffPairsKey, document, WriteElectricalDiffPairsItems);
            WriteSection(writer, AdvancedRulesKey, document, WriteAdvancedRulesIdAndName);
            WriteSection(writer, NetGroupsKey, document, WriteNetGroups);
            WriteSection(writer, ClearanceFiltersKey, document.ClearanceFilters, WriteClearanceFilters);

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public void Serialize(Stream stream, IClearanceConstraintSetData constraintSet) =>
            WriteAlone(stream, ClearanceConstraintSetsKey, writer => WriteXml(writer, constraintSet));

        public void Serialize(MemoryStream stream, IPhysicalConstraintSetData constraintSet) =>
            WriteAlone(stream, PhysicalConstraintSetsKey, writer => WriteXml(writer, constraintSet));

        public void Serialize(MemoryStream stream, IElectricalNetsConstraintSetData constraintSet) =>
            WriteAlone(stream, ElectricalNetsConstraintSetsKey, writer => WriteXml(writer, constraintSet));

        public void Serialize(MemoryStream stream, IElectricalDiffPairsConstraintSetData constraintSet) =>
            WriteAlone(stream, ElectricalDiffPairsConstraintSetsKey, writer => WriteXml(writer, constraintSet));

        public void Serialize(MemoryStream stream, IAdvancedConstraintSetData constraintSet) =>
            WriteAlone(stream, AdvancedItemElementName, writer => WriteXml(writer, constraintSet));

        public IClearanceConstraintSetData DeserializeClearanceConstraintSet(Stream stream) =>
            ReadAlone<IClearanceConstraintSetData>(stream, ClearanceConstraintSetsKey, ClearanceConstraintSetKey, ReadConstraintSetDataImpl);

        public IPhysicalConstraintSetData DeserializePhysicalConstraintSet(Stream stream) =>
            ReadAlone<IPhysicalConstraintSetData>(stream, PhysicalConstraintSetsKey, PhysicalConstraintSetKey, ReadPhysicalConstraintSetImpl);

        public IElectricalNetsConstraintSetData DeserializeElectricalNetsConstraintSet(Stream stream) =>
            ReadAlone<IElectricalNetsConstraintSetData>(stream, ElectricalNetsConstraintSetsKey, ElectricalNetsConstraintSetKey, ReadElectricalNetsConstraintSetImpl);

        public IElectricalDiffPairsConstraintSetData DeserializeElectricalDiffPairsConstraintSet(Stream stream) =>
            ReadAlone<IElectricalDiffPairsConstraintSetData>(stream, ElectricalDiffPairsConstraintSetsKey, ElectricalDiffPairsConstraintSetKey, ReadElectricalDiffPairsConstraintSetImpl);

        /// <summary>
        /// Writes a named wrapper element, then one child per item in enumeration order. An empty
        /// collection still produces the empty wrapper element.
        /// </summary>
        private static void WriteSection<T>(XmlWriter writer, string name, IEnumerable<T> items, Action<XmlWriter, T> write)
        {
            writer.WriteStartElement(name);
            foreach (var item in items)
            {
                write(writer, item);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Brackets a writer that needs the whole document inside a named element.
        /// </summary>
        private static void WriteSection(XmlWriter writer, string name, IConstraintDocument document, Action<XmlWriter, IConstraintDocument> write)
        {
            writer.WriteStartElement(name);
            write(writer, document);
            writer.WriteEndElement();
        }

        private static void WriteAlone(Stream stream, string rootName, Action<XmlWriter> write)
        {
            // Disposing the writer at the end of the method flushes it. The stream itself stays
            // open, because XmlWriter.Create does not close a caller's stream by default.
            using var writer = XmlWriter.Create(stream);
            // The root is qualified with the serializer namespace, which ReadAlone checks together
            // with the root's local name.
            writer.WriteStartElement(rootName, XmlNamespace);
            write(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Null when the root is not of the kind; the board's lookups are filled for the set's
        /// rules and cleared again.
        /// </summary>
        private T ReadAlone<T>(Stream stream, string rootName, string setName, Func<XmlReader, T> read) where T : class
        {
            // The three board lookups are built before parsing so that the set's rule readers can
            // resolve layers, stacks and impedance profiles.
            FillLayersMap();
            FillLayerStackMap();
            FillImpedanceMap();
            try
            {
                using var reader = XmlReader.Create(stream);
                // MoveToContent skips the XML declaration, whitespace and comments to reach the
                // root element. Both the local name and the namespace must match, ignoring case.
                reader.MoveToContent();
                if (!string.Equals(reader.LocalName, rootName, StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(reader.NamespaceURI, XmlNamespace, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                T result = null;
                reader.ReadChildElements(() =>
                {
                    // Only first-level elements with the set's name are read; any other child is
                    // skipped. If the root holds several set elements, each is read in turn and
                    // the last one becomes the result.
                    if (string.Equals(reader.LocalName, setName, StringComparison.OrdinalIgnoreCase))
                    {
                        result = read(reader);
                    }
                    else
                    {
                        reader.Skip();
                    }
                });
                return result;
            }
            finally
            {
                // Runs on every exit, including the early null return and exceptions from parsing,
                // so no board data stays in the lookups between calls.
                layersMap.Clear();
                layerStackMap.Clear();
                impedancesMap.Clear();
            }
        }
    }
}
