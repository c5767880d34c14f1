/*
 * Writes an EDIFNode tree back out as parenthesised text: one group of "(", values, children and
 * ")" per node, recursing depth-first from the root at level 0. A node starts on a new line
 * indented by two spaces per level when its parent has more than one child; otherwise it follows a
 * single space. Its closing parenthesis gets a line of its own only when the node has more than
 * one child.
 */
using System.IO;

using SDKImporter;
using SDKImporter.Zuken;
using SDKImporter.Zuken.CR5000;


namespace EDIF
{
	class EDIFSaver
	{
		public void SaveToFile(string fileName, EDIFNode rootNode)
		{
			using (StreamWriter file = new StreamWriter(fileName))
			{
				WriteNode(file, rootNode, 0);
			}
		}

		private void WriteNode(StreamWriter file, EDIFNode node, int level)
		{
			bool isFromNewLine = ((node.Parent != null) && node.Parent.ChildCount > 1);
			WriteNodeBegin(file, isFromNewLine, level);
			WriteNodeValues(file, node);
			WriteNodeChildren(file, node, level);
			WriteNodeEnd(file, node.ChildCount > 1, level);
		}

		private void WriteNodeBegin(StreamWriter file, bool fromNewLine, int level)
		{
			if (fromNewLine)
			{
				file.WriteLine();
				for (int i = 0; i < level * 2; i++)
				{
					file.Write(' ');
				}
			}
			else if (level != 0)
			{
				file.Write(' ');
			}
			file.Write('(');
		}

		private void WriteNodeEnd(StreamWriter file, bool fromNewLine, int level)
		{
			if (fromNewLine)
			{
				file.WriteLine();
				for (int i = 0; i < level * 2; i++)
				{
					file.Write(' ');
				}
			}
			file.Write(')');
		}

		private void WriteNodeValues(StreamWriter file, EDIFNode node)
		{
			for (int i = 0; i < node.ValueCount; i++)
			{
				if (i == node.ValueCount - 1)
				{
					file.Write(FormatValue(node.GetValue(i)));
				}
				else
				{
					file.Write(FormatValue(node.GetValue(i)) + ' ');
				}
			}
		}

		private static string FormatValue(object value)
		{
			string valueText = System.Convert.ToString(value);
			// Empty values, and values containing whitespace or parentheses, are wrapped in quotes
			// so that they read back as one value: a b is written as "a b".
			if (valueText.Length == 0 || valueText.IndexOfAny(new[] { ' ', '\t', '\r', '\n', '(', ')' }) >= 0)
			{
				return "\"" + valueText + "\"";
			}
			return valueText;
		}

		private void WriteNodeChildren(StreamWriter file, EDIFNode node, int level)
		{
			foreach (var child in node.Childs)
			{
				WriteNode(file, child, level + 1);
			}
		}
	}
}
