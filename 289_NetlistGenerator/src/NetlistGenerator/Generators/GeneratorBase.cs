/*
 * Base for netlist section generators that build their text in one private string. Reading
 * GeteratedText sets Success to true, clears the text, runs the subclass's Generate and returns
 * what it added, so every read regenerates from scratch and Success reflects the latest run.
 * Subclasses append through AddTextBlock, which puts a line break between blocks, and
 * AddSpiceLine, which splits a SPICE line at line breaks and wraps it past 80 characters.
 */
using System;

namespace NetlistGenerator.Generators
{
    public abstract class GeneratorBase
    {
        private string generatedText;

        #region Generation Flow

        protected abstract void Generate();
        public string GeteratedText
        {
            get
            {
                Success = true;
                generatedText = string.Empty;
                Generate();
                return generatedText;
            }
        }

        public bool Success { get; protected set; }

        #endregion

        #region AddTextBlock ...

        protected void AddTextBlock(string textBlock)
        {
            if (string.IsNullOrEmpty(textBlock))
                return;
            // A line break goes only between blocks, so this method never leaves the text starting
            // or ending with one.
            if (!string.IsNullOrEmpty(generatedText))
                AddEmptyLine();
            generatedText += textBlock;
        }

        protected void AddEmptyLine()
        {
            generatedText += Environment.NewLine;
        }

        /// <summary>
        /// Lines of at most 80 characters are emitted trimmed. Longer ones are cut at embedded '\n'
        /// characters and, when a piece runs more than 80 characters past its start, at the last
        /// space. Wrapped continuation pieces get newLinePrefix, or "*" plus it when the line is a
        /// comment, so a wrapped comment stays a comment.
        /// </summary>
        protected void AddSpiceLine(string line, string newLinePrefix = "+")
        {
            if (string.IsNullOrEmpty(line))
                return;
            if (line.Length <= 80)
            {
                AddTextBlock(line.Trim());
                return;
            }

            const char spiceNewline = '\n';
            const char doubleQuote = '\"';
            const char space = ' ';
            const char comment = ';';
            string commentLinePrefix = "*" + newLinePrefix;
            string linePrefix = line.StartsWith("*") ? commentLinePrefix : newLinePrefix;
            int start = 0;
            int lastWhiteSpace = 0;
            bool newLine = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Nothing after a ';' is split, so an inline comment ends up whole in the final
                // piece.
                if (c == comment)
                    break;
                if (c == doubleQuote) // parameter or IC values 
                {
                    // Keep quoted text as is
                    int endQuotationMarkIndex = line.IndexOf("\"", i + 1, StringComparison.Ordinal);
                    // A quoted value is jumped over so no break falls inside it; an unclosed quote
                    // is treated as an ordinary character.
                    if (endQuotationMarkIndex != -1)
                        i = endQuotationMarkIndex;
                    continue;
                }

                if (c == space)
                    lastWhiteSpace = i;
                if (c == spiceNewline)
                {
                    string textLine = line.Substring(start, i - start).Trim();
                    if (newLine)
                        textLine = linePrefix + " " + textLine;
                    linePrefix = line.Substring(i + 1).StartsWith("*") ? commentLinePrefix : newLinePrefix;
                    AddTextBlock(textLine);
                    // start now points at the '\n', which Trim removes from the next piece;
                    // newLine is reset because text after an explicit break is a fresh line, not a
                    // continuation.
                    start = i;
                    newLine = false;
                }

                if (i - start > 80 && lastWhiteSpace > start)
                {
                    string textLine = line.Substring(start, lastWhiteSpace - start).Trim();
                    if (newLine)
                        textLine = linePrefix + " " + textLine;
                    AddTextBlock(textLine);
                    start = lastWhiteSpace;
                    newLine = true;
                }
            }

            // start is always 0, a space or a '\n', so when it is the last index the remainder is
            // blank and can be skipped.
            if (start < line.Length - 1)
            {
                string textLine = line.Substring(start, line.Length - start).Trim();
                if (newLine)
                    textLine = linePrefix + " " + textLine;
                AddTextBlock(textLine);
            }
        }

        #endregion
    }
}
