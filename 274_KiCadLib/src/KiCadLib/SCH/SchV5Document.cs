/*
 * Represents a KiCad V5 schematic whose symbols live in separately attached library documents. The
 * combined symbol list is built lazily on the first read of Symbols. It is discarded whenever a
 * new library is attached, so it reflects every library added so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KiCadLib.SCH.SCH;
using PCB;
using SDKImporter.Common;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    internal class SchV5Document : SchDocument
    {
        private SchSymbolList symbols;
        
        public override SchSymbolList Symbols
        {
            get
            {
                // With no library attached, symbols stays null and the property returns null.
                if (symbols == null && symbolsSchLibDocuments.Any())
                {
                    CreateSymbolList();
                }

                return symbols;
            }
        }

        public IList<SchLibDocument> SymbolsSchLibDocuments
        {
            get
            {
                return symbolsSchLibDocuments;
            }
        }

        List<SchLibDocument> symbolsSchLibDocuments = new List<SchLibDocument>();

        public SchV5Document(Project project, string srcFileName, ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
            Version = SDKImporter.Common.Utils.KicadV5Date();
        }

        public override bool CanImport()
        {
            return Schematic != null;
        }

        public void AddLibDocument(SchLibDocument document)
        {
            // A library already attached is ignored. A new library clears the cache so that the
            // next read rebuilds it.
            if (document != null && !symbolsSchLibDocuments.Contains(document))
            {
                symbolsSchLibDocuments.Add(document);
                symbols = null;
            }
        }

        private void CreateSymbolList()
        {
            symbols = new SchSymbolList();
            // Libraries are merged in the order they were added. The first library that defines a
            // name keeps it, and later entries with the same name are ignored.
            foreach (var (name, symbol) in symbolsSchLibDocuments.SelectMany(doc => doc.Symbols))
            {
                if (!symbols.ContainsKey(name))
                {
                    symbols[name] = symbol;
                }
            }
        }
    }
}
