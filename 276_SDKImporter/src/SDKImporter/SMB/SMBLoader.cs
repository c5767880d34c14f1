/*
 * Reads a text file line by line into a tree of SMBNode objects and stores its root on the given
 * SMBData. LoadNode recurses once for each "{" line and returns on the matching "}" line. A line
 * directly before "{" names the new branch when it starts with "$" or "Lex"; otherwise it is
 * stored as a data row of the parent and the branch stays unnamed. Every other line becomes a data
 * row, split on spaces. When a progress handler is attached, each line reports its byte count and
 * the handler may cancel the load.
 */
using SDKImporter.Common;

namespace SDKImporter.SMB
{
    /// <summary>
    /// SMB file loader
    /// </summary>
    internal class SMBLoader
    {
        private Zuken.CR5000.LoaderStatus status;
        private SMBData fileData;
        /// <summary>
        /// Both are byte counts passed to ProgressEventArgs; totalCount is the file length and is
        /// read only when a handler is attached before LoadFromFile.
        /// </summary>
        private long totalCount;
        private long processedCount;

        private int currentLineNumber;

        public SMBLoader()
        {
        }

        /// <summary>
        /// Loader status
        /// </summary>
        public Zuken.CR5000.LoaderStatus Status { get => status; private set => status = value; }

        /// <summary>
        /// Load the file.
        /// </summary>
        /// <param name="fileName">SMB File Path.</param>
        /// <param name="data">Data to fill</param>
        public void LoadFromFile(string fileName, SMBData data)
        {
            fileData = data;
            // Attach OnProgress before this call, or the total stays zero while processed bytes
            // still grow.
            if (OnProgress != null)
            {
                FileInfo fileInfo = new System.IO.FileInfo(fileName);
                totalCount = fileInfo.Length;
            }

            // Byte-order-mark detection picks the reader's encoding, and that encoding is later
            // used to count the bytes of each line.
            using (var streamReader = new StreamReader(fileName, true))
            {
                Load(streamReader);
            }
        }

        /// <summary>
        /// Load the file.
        /// </summary>
        /// <param name="streamReader">Stream</param>
        private void Load(StreamReader streamReader)
        {
            currentLineNumber = 0;
            // The name "root" turns on the header check in LoadNode.
            fileData.Root = LoadNode("root", streamReader);
        }

        /// <summary>
        /// Load tree of the nodes
        /// </summary>
        /// <param name="name">Name of the node</param>
        /// <param name="streamReader">Reader</param>
        /// <returns>Root of the node tree</returns>
        private SMBNode LoadNode(string name, StreamReader streamReader)
        {
            string line;
            // Each line is held back by one step, because only the next line shows whether it is a
            // data row or the name of a branch opened by "{".
            string lastDataLine = null;

            SMBNode node = new SMBNode();

            node.Name = name;
            bool first = (name == "root");
            while ((line = streamReader.ReadLine()) != null)
            {
                // The file's first line must start with "$Version"; otherwise null is returned and
                // Root is left null.
                if (first && !line.StartsWith("$Version"))
                {
                    return null;
                }
                first = false;
                // Lines are compared exactly, so a brace with surrounding spaces is treated as a
                // data row.
                switch (line)
                {
                    case "}": // End of the branch
                        if (lastDataLine != null)
                        {
                            node.Data.Add(lastDataLine.Split(' '));
                        }


                        return node;
                }

                switch (line)
                {
                    case "{": // Branch start
                        if (lastDataLine != null)
                        {
                            // Example: the lines "$Pin", "{", "$Id 5", "}" give a child named
                            // "$Pin" whose Data holds the row ["$Id","5"].
                            if (lastDataLine.StartsWith("$", StringComparison.OrdinalIgnoreCase) || lastDataLine.StartsWith("Lex", StringComparison.OrdinalIgnoreCase))
                            {
                                var childNode = LoadNode(lastDataLine, streamReader);
                                node.Childs.Add(childNode);
                                lastDataLine = null;
                            }
                            else
                            {
                                SMBNode childNode = LoadNode(string.Empty, streamReader);
                                node.Childs.Add(childNode);
                                node.Data.Add(lastDataLine.Split(' '));
                                lastDataLine = null;
                            }
                        }
                        else
                        {
                            SMBNode childNode = LoadNode(string.Empty, streamReader);
                            node.Childs.Add(childNode);
                        }
                        break;
                    default: // Normal processing
                        if ( lastDataLine != null )
                        {
                            // Splitting on single spaces means runs of spaces give empty fields.
                            node.Data.Add(lastDataLine.Split(' '));
                        }
                        lastDataLine = line;
                        break;
                }

                if (OnProgress != null)
                {
                    currentLineNumber++;

                    // Adds the line's encoded length plus two bytes for the line break; "}" lines
                    // return earlier and are not counted.
                    int byteCount = streamReader.CurrentEncoding.GetByteCount(line);
                    bool cancel = false;
                    LineProcessed(byteCount + 2, out cancel);
                    if (cancel)
                    {
                        // On cancel, the node is returned with the rows and children read so far.
                        return node;
                    }
                }

            }


            return node;
        }

        private void ProcessLine(string line)
        {
            string name = line.Split(' ')[0].ToUpper();
            switch (name)
            {
                case "$VERSION":
                    break;
                case "LEXSHEET":
                    break;
                case "LEXDATABASE":
                    break;
                case "LEXPROPERTY":
                    break;
                case "$LEXARCLIST":
                    break;
                case "LEXPOLYLINE":
                    break;
                case "$LEXPINLIST":
                    break;
                case "$LEXNETLIST":
                    break;
                case "LEXZONE":
                    break;
                case "LEXGRID":
                    break;
                case "$LEXPROPERTYLIST":
                    break;
                case "$LEXPOLYLINELIST":
                    break;
                case "$LEXPROPBOXLIST":
                    break;
                case "$LEXPOLYGONLIST":
                    break;
                case "LEXPROPBOX":
                    break;
                case "LEXSYMBPIN":
                    break;
                case "$LEXCIRCLELIST":
                    break;
                case "$LEXTEXTLIST":
                    break;
                case "$POINT":
                    break;
                case "$LEXFRAMELIST":
                    break;
                case "$LEXCOMPONENTLIST":
                    break;
            }
        }

        public event ProgressDelegate OnProgress;
        private void DoProgress(out bool cancel)
        {
            cancel = false;
            if (OnProgress != null)
            {
                // The handler receives the running totals and may set Cancel, which is passed back
                // through the out parameter.
                ProgressEventArgs e = new ProgressEventArgs(totalCount, processedCount);
                OnProgress(this, e);
                cancel = e.Cancel;
            }
        }

        private void LineProcessed(int byteCount, out bool cancel)
        {
            processedCount += byteCount;
            DoProgress(out cancel);
        }
    }
}
