using System.IO;
using System.Text;
using SDKImporter.Common;

namespace EDIF
{
    /// <summary>
    /// Reads an S-expression file into a node tree under the root node handed in: "(" opens a
    /// child, ")" closes it, values are parted by white space; a quoted value keeps its spaces and
    /// brackets, a backslash before a quote or a backslash in it
    /// takes that character as it is (other escapes, e.g. \\n, stay for the reader). Progress is the bytes read.
    /// </summary>
    class EDIFLoader
    {
        public event ProgressDelegate OnProgress;

        public LoaderStatus Status { get; private set; } = LoaderStatus.Waiting;

        public void LoadFromFile(string fileName, EDIFNode rootNode)
        {
            Status = LoaderStatus.Busy;
            string content = File.ReadAllText(fileName);
            rootNode.AddValue(fileName);
            EDIFNode current = rootNode;
            int line = 1;
            var value = new StringBuilder();
            bool quoted = false, inValue = false;

            void EndValue()
            {
                if (inValue)
                    current.AddValue(value.ToString());
                value.Clear();
                inValue = false;
            }

            for (int pos = 0; pos < content.Length; pos++)
            {
                char c = content[pos];
                if (c == '\n')
                {
                    line++;
                    if (OnProgress != null && pos % 4096 == 0)
                        OnProgress(this, new ProgressEventArgs(content.Length, pos));
                }
                if (quoted)
                {
                    if (c == '\\' && pos + 1 < content.Length && (content[pos + 1] == '"' || content[pos + 1] == '\\'))
                        value.Append(content[++pos]);
                    else if (c == '"')
                        quoted = false;
                    else
                        value.Append(c);
                    continue;
                }
                switch (c)
                {
                    case '"':
                        quoted = inValue = true;
                        break;
                    case '(':
                        EndValue();
                        current = current.AddChild(line);
                        break;
                    case ')':
                        EndValue();
                        current = current.Parent ?? throw new SDKImporter.KiCad.KiCadException("Unbalanced ')' at line " + line);
                        break;
                    default:
                        if (char.IsWhiteSpace(c))
                            EndValue();
                        else
                        {
                            value.Append(c);
                            inValue = true;
                        }
                        break;
                }
            }
            if (quoted || current != rootNode)
                throw new SDKImporter.KiCad.KiCadException("Unexpected end of file at line " + line);
            rootNode.Tag = line;
            OnProgress?.Invoke(this, new ProgressEventArgs(content.Length, content.Length));
            Status = LoaderStatus.Succeed;
        }
    }
}
