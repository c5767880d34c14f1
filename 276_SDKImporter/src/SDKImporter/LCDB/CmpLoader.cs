/*
 * Reads a line-based .cmp component file into a CmpData made of CmpComponent entries.
 * CmpLoader.Load passes each line to ProcessLineCmp, which opens a component at a $COMP line,
 * hands every key: value line to CmpComponent.AddEntry, and commits the component to CmpData at
 * $COMP_END. currentComponent carries the open component from one line to the next. The pin column
 * indexes come from the PrfData table definition given to CmpData and are passed through to each
 * component. When loading ends, data that has at least one component is shared under the file
 * name.
 */
using CRLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SDKImporter.Common;
using SDKImporter.Zuken.CR5000;

namespace SDKImporter.LCDB
{
    class CmpComponent
    {
        static string ComponentTypeKey { get; } = "componentType";
        static string FunctionNameKey { get; } = "functionName";
        static string EquivalenceKey { get; } = "equivalence";
        static string GateCountKey { get; } = "gateCount";
        static string SymbolNameKey { get; } = "symbolName";
        static string PinKey { get; } = "pin";

        CmpData fileData;
        public string Name { get; }
        public string ComponentType { get; internal set; }
        public string FunctionName { get; internal set; }
        public List<string> Equivalence { get; internal set; }
        public int? GateCount { get; internal set; }
        public List<string> SymbolName { get; internal set; }
        /// <summary>
        /// Maps a pin number to its whitespace-separated columns. The Pin*KeyIdx properties say
        /// which column holds the label, number, type or common flag.
        /// </summary>
        public Dictionary<int, string[]> Pins { get; internal set; }
        public int? PinLabelKeyIdx => fileData?.PinLabelKeyIdx;
        public int? PinNumberKeyIdx => fileData?.PinNumberKeyIdx;
        public int? PinTypeKeyIdx => fileData?.PinTypeKeyIdx;
        public int? PinIsCommonKeyIdx => fileData?.PinIsCommonKeyIdx;

        public CmpComponent(CmpData fileData, string name)
        {
            this.fileData = fileData;
            Name = name;
            ComponentType = null;
            FunctionName = null;
            ComponentType = null;
            Equivalence = null;
            GateCount = null;
            SymbolName = new List<string>();
            Equivalence = new List<string>();
            Pins = new Dictionary<int, string[]>();
        }

        /// <summary>
        /// Dispatches on the key, ignoring case, and always returns true, even for unknown keys or
        /// values that fail to parse. componentType, functionName and gateCount overwrite earlier
        /// values, while equivalence and symbolName append.
        /// </summary>
        public bool AddEntry(string key, string value)
        {
            if (key.Equals(ComponentTypeKey, StringComparison.OrdinalIgnoreCase))
            {
                ComponentType = value;
                return true;
            }

            if (key.Equals(FunctionNameKey, StringComparison.OrdinalIgnoreCase))
            {
                FunctionName = value;
                return true;
            }

            if (key.Equals(EquivalenceKey, StringComparison.OrdinalIgnoreCase))
            {
                Equivalence.Add(value);
                return true;
            }

            if (key.Equals(GateCountKey, StringComparison.OrdinalIgnoreCase))
            {
                // A non-numeric gate count leaves GateCount unchanged, which is null if it was
                // never set.
                if (int.TryParse(value, out var gateCount))
                {
                    GateCount = gateCount;
                }

                return true;
            }

            if (key.Equals(SymbolNameKey, StringComparison.OrdinalIgnoreCase))
            {
                // The value is split on spaces and tabs, and underscore placeholders are dropped.
                // For example, AND2 _ AND2B gives AND2 and AND2B.
                var symbolNames = value.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var symbolName in symbolNames)
                {
                    if (symbolName != "_")
                    {
                        SymbolName.Add(symbolName);
                    }
                }
                return true;
            }

            // A key starting with pin needs a space before its number: pin 3 stores pin 3, while
            // pin3 or pinType is ignored. int.TryParse accepts the leading space that Substring
            // leaves. A repeated pin number throws from Dictionary.Add.
            if (key.StartsWith(PinKey, StringComparison.OrdinalIgnoreCase))
            {
                if (key.IndexOf(' ') < 0)
                {
                    return true;
                }

                if(!int.TryParse(key.Substring(key.IndexOf(' ')), out var pinNumber))
                {
                    return true;
                }

                var parts = value.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Pins.Add(pinNumber, parts);
            }

            return true;
        }
    }

    class CmpData : ZukenFileData
    {
        /// <summary>
        /// Supplies the pin column indexes. When it is null, all four indexes are null.
        /// </summary>
        readonly PrfData tableDef;
        public string Name { get; }
        public HashSet<string> Symbols { get; }
        public Dictionary<string, CmpComponent> Components { get; }
        public bool Valid => Components.Any();
        public int? PinLabelKeyIdx => tableDef?.PinLabelKeyIdx;
        public int? PinNumberKeyIdx => tableDef?.PinNumberKeyIdx;
        public int? PinTypeKeyIdx => tableDef?.PinTypeKeyIdx;
        public int? PinIsCommonKeyIdx => tableDef?.PinIsCommonKeyId;

        public CmpData(PrfData prfData, string name)
        {
            tableDef = prfData;
            Name = name;
            Components = new Dictionary<string, CmpComponent>();
            Symbols = new HashSet<string>();
        }

        /// <summary>
        /// Component names must be unique, since Dictionary.Add throws otherwise. The component's
        /// symbol names are merged into Symbols at this point, without the .smb extension that
        /// CdfData adds.
        /// </summary>
        public void AddComponent(CmpComponent component)
        {
            Components.Add(component.Name, component);
            Symbols.UnionWith(component.SymbolName);
        }

        public CmpComponent GetComponent(string name)
        {
            if (!Components.TryGetValue(name, out var result))
            {
                return null;
            }
            return result;
        }
    }

    class CmpLoader : ZukenFileDataLoader
    {
        public LoaderStatus Status { get; private set; }
        delegate void ProcessLine(string line);

        CmpData fileData;
        /// <summary>
        /// The component between $COMP and $COMP_END, or null outside one.
        /// </summary>
        CmpComponent currentComponent;
        long totalCount;
        long processedCount;

        public CmpLoader(Document document, string fileName) : base(document, fileName)
        {
        }

        /// <summary>
        /// totalCount is the file size in bytes, which matches the byte counts that Load adds for
        /// each line.
        /// </summary>
        public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
        {
            fileData = data as CmpData;

            if (fileData == null)
            {
                return;
            }

            if (OnProgress != null)
            {
                var fileInfo = new FileInfo(fileName);
                totalCount = fileInfo.Length;
            }

            using (var streamReader = new StreamReader(fileName, true))
            {
                Load(streamReader, ProcessLineCmp);
            }

            if (fileData.Valid)
            {
                share?.Add(fileName, data);
            }
        }
        private void ProcessLineCmp(string line)
        {
            if(string.IsNullOrEmpty(line))
            {
                return;
            }


            // The end marker is tested before $COMP because $COMP_END also starts with $COMP. A
            // component that is never closed by $COMP_END, or that is replaced by a new $COMP
            // line, is never added.
            if (currentComponent != null && 
                line.Trim().Equals("$COMP_END", StringComparison.OrdinalIgnoreCase))
            {
                fileData.AddComponent(currentComponent);
                currentComponent = null;
                return;
            }

            if (line.Trim().StartsWith("$COMP", StringComparison.OrdinalIgnoreCase))
            {
                // The component name is the second whitespace-separated token of the $COMP line.
                var parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                currentComponent = new CmpComponent(fileData, parts[1].Trim());
                return;
            }

            // An entry line needs a colon after at least one character. Text after a second colon
            // is dropped, so functionName: A:B stores A.
            if (currentComponent != null && line.IndexOf(':') > 0)
            {
                var parts = line.Split(':');
                if (parts.Length > 1)
                {
                    currentComponent.AddEntry(parts[0].Trim(), parts[1].Trim());
                }
            }
        }

        /// <summary>
        /// Each line's byte count is its length in the reader's detected encoding plus 2 for the
        /// line break, so a 10-character ASCII line adds 12. The count is only computed while a
        /// handler is attached. Cancelling stops reading, but LoadFromFile still shares what was
        /// read.
        /// </summary>
        void Load(StreamReader streamReader, ProcessLine processLine)
        {
            string line;
            var byteCount = 0;
            while ((line = streamReader.ReadLine()) != null)
            {
                if (OnProgress != null)
                {
                    byteCount = streamReader.CurrentEncoding.GetByteCount(line);
                }
                processLine(line);
                if (OnProgress != null)
                {
                    LineProcessed(byteCount + 2, out var cancel);
                    if (cancel)
                    {
                        return;
                    }
                }
            }
        }

        public event ProgressDelegate OnProgress;
        private void DoProgress(out bool cancel)
        {
            cancel = false;
            if (OnProgress == null)
            {
                return;
            }
            var args = new ProgressEventArgs(totalCount, processedCount);
            OnProgress(this, args);
            cancel = args.Cancel;
        }

        private void LineProcessed(int byteCount, out bool cancel)
        {
            processedCount += byteCount;
            DoProgress(out cancel);
        }
    }
}
