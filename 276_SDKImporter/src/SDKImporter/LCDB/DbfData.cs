/*
 * Reads a .dbf table, one row per line, into a DbfData keyed by one column. The row width and key
 * column come from the PrfData table definition: the size of the table named by
 * PrfData.DeviceTableName, and CdbIdNameIdx. DbfLoader.Load passes each line to ProcessLineDbf,
 * which splits it into columns and hands them to DbfData.AddData. Rejected rows are logged with
 * lineNumber, and data that has at least one row is shared under the file name.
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
    class DbfData : ZukenFileData
    {
        public string Name { get; }
        public int Size { get; }
        public int KeyIdx { get; }
        Dictionary<string, string[]> Properties { get; }
        public List<string> PartNames { get { if (Properties == null) { return new List<string>(); } return Properties.Keys.ToList(); } }

        public bool Valid { get { return Properties != null && Properties.Any(); } }

        public DbfData(PrfData tableDefinition, string name)
        {
            var tableSize = tableDefinition.GetTableSize(PrfData.DeviceTableName);
            var cdbIdNameIndex = tableDefinition.CdbIdNameIdx;
            Name = name;
            KeyIdx = cdbIdNameIndex;
            Size = tableSize;
            Properties = new Dictionary<string, string[]>();
        }

        /// <summary>
        /// Rejects a row whose column count differs from Size, or whose key repeats an earlier row,
        /// so the first row for a key wins. Both cases return false, and the loader logs them.
        /// </summary>
        public bool AddData(string[] data)
        {
            if (data.Length != Size)
            {
                return false;
            }

            var key = data[KeyIdx];

            if (Properties.ContainsKey(key))
            {
                return false;
            }

            Properties[key] = data;
            return true;
        }

        /// <summary>
        /// An unknown part gives an empty array, not null.
        /// </summary>
        public string[] GetComponentPropertyValues(string partName)
        {
            if (!Properties.TryGetValue(partName, out var result))
            {
                return new string[0];
            }

            return result;
        }
    }

    class DbfLoader : ZukenFileDataLoader
    {
        public LoaderStatus Status { get; private set; }
        delegate void ProcessLine(string line);

        DbfData fileData;
        long totalCount;
        long processedCount;
        /// <summary>
        /// Line counter used in error messages and advanced by LineProcessed.
        /// </summary>
        private long lineNumber = 1;

        public DbfLoader(Document document, string fileName) : base(document, fileName)
        {
        }

        public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
        {
            fileData = data as DbfData;

            if (fileData == null)
            {
                return;
            }

            if(OnProgress != null)
            {
                var fileInfo = new FileInfo(fileName);
                totalCount = fileInfo.Length;
            }

            using (var streamReader = new StreamReader(fileName, true))
            {
                Load(streamReader, ProcessLineDbf);
            }

            if(fileData.Valid)
            {
                share?.Add(fileName, data);
            }
        }

        /// <summary>
        /// A token ending in a backslash is joined to the next token with one space, so the line a\
        /// b c gives the columns "a b" and "c", and runs of spaces collapse. A backslash token at
        /// the end of the line is dropped. A blank line produces zero columns and fails AddData
        /// unless Size is 0.
        /// </summary>
        private void ProcessLineDbf(string line)
        {
            var parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> columns = new List<string>();
            var data = string.Empty;
            foreach (var part in parts)
            {
                if (part.EndsWith("\\"))
                {
                    data += part.Substring(0, part.Length - 1) + " ";
                    continue;
                }

                data += part;
                columns.Add(data);
                data = string.Empty;
            }

            if (!fileData.AddData(columns.ToArray()))
            {
                LogError("Wrong column number in .cmp component file line " + lineNumber + ".");
            }
        }

        /// <summary>
        /// Counts bytes as CmpLoader.Load does, taking the encoded length plus 2 per line and
        /// checking for cancel after each line.
        /// </summary>
        void Load(StreamReader streamReader, ProcessLine processLine)
        {
            string line;
            var byteCount = 0;
            while ((line = streamReader.ReadLine()) != null)
            {
                if(OnProgress != null)
                {
                    byteCount = streamReader.CurrentEncoding.GetByteCount(line);
                }
                processLine(line);
                if (OnProgress != null)
                {
                    LineProcessed(byteCount + 2, out var cancel);
                    if(cancel)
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
            lineNumber++;
            DoProgress(out cancel);
        }
    }
}
