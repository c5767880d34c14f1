/*
 * Collects SPICE text typed into a document's text frames and writes it out between a header
 * comment and a trailer comment. The constructor reads every frame once. Frames that NsxUtils
 * recognizes as NSX blocks give their text, which is split into lines and trimmed. When
 * duplicateSpicePrefixes is set, the first letter of each top-level element line is doubled. Any
 * .subckt left open is closed with forced .ends lines. Generate writes nothing when no lines were
 * gathered. Otherwise it keeps blank lines as empty lines so the block layout survives.
 */
using System;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using EDP;

namespace NetlistGenerator.Generators
{
    public class SpiceBlocksGenerator : GeneratorBase
    {
        // Fields
        private readonly List<string> spiceLines;

        // Constructors
        public SpiceBlocksGenerator(IDocument document, bool duplicateSpicePrefixes)
        {
            // The lines are captured at construction, so later edits to the document are not seen
            // by Generate.
            spiceLines = GetSpiceLines(document, duplicateSpicePrefixes);
        }

        // Methods
        protected override void Generate()
        {
            // Without lines there is no header or trailer either. A block made only of blank lines
            // still counts, because its empty entries are kept.
            if (spiceLines.Count == 0)
                return;

            GenerateHeader();
            GenerateSpiceBlocks();
            GenerateTrailer();
        }

        private List<string> GetSpiceLines(IDocument document, bool duplicateSpicePrefixes)
        {
            var spiceLines = new List<string>();
            // A null document yields an empty list, and Generate then writes nothing.
            if (document == null)
                return spiceLines;

            var textFramesCount = document.DM_TextFrameCount();
            for (var i = 0; i < textFramesCount; ++i)
            {
                var textFrame = document.DM_TextFrames(i);
                var spiceBlock = GetSingleSpiceBlock(textFrame);
                if (!string.IsNullOrEmpty(spiceBlock))
                {
                    var fixedLines = GetFixedSpiceLines(spiceBlock, duplicateSpicePrefixes);
                    spiceLines.AddRange(fixedLines);
                }
            }

            return spiceLines;
        }

        private string GetSingleSpiceBlock(ITextFrame textFrame)
        {
            var frameText = textFrame?.DM_Text();
            // Frames whose text is not an NSX block return null and are skipped by the caller.
            if (!NsxUtils.IsNsxBlock(frameText))
                return null;

            return NsxUtils.GetNsxText(frameText);
        }

        private List<string> GetFixedSpiceLines(string spiceBlock, bool duplicateSpicePrefixes)
        {
            var subCktBlocksCount = 0;
            var controlBlock = false;

            // The split uses only Environment.NewLine. StringSplitOptions.None keeps empty pieces,
            // and these become blank output lines.
            var lines = spiceBlock.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            var fixedLines = new List<string>();
            foreach (var line in lines)
            {
                var trimmedLine = line.Trim();
                if (!string.IsNullOrEmpty(trimmedLine))
                {
                    var firstChar = trimmedLine[0];
                    // This counts .subckt nesting. A .ends line decrements the count only when it
                    // is positive, so a stray .ends cannot drive it below zero.
                    if (trimmedLine.StartsWith(".subckt", StringComparison.OrdinalIgnoreCase))
                    {
                        ++subCktBlocksCount;
                    }
                    else if (trimmedLine.StartsWith(".ends", StringComparison.OrdinalIgnoreCase) && subCktBlocksCount > 0)
                    {
                        --subCktBlocksCount;
                    }

                    // .control and .endc toggle a single flag rather than a count, so nested
                    // control blocks are not tracked.
                    if (trimmedLine.StartsWith(".control", StringComparison.OrdinalIgnoreCase))
                    {
                        controlBlock = true;
                    }
                    else if (trimmedLine.StartsWith(".endc", StringComparison.OrdinalIgnoreCase))
                    {
                        controlBlock = false;
                    }
                    else if (duplicateSpicePrefixes && char.IsLetter(firstChar) && subCktBlocksCount == 0 && !controlBlock)
                    {
                        trimmedLine = $"{firstChar}{trimmedLine}";
                    }
                }

                // Blank lines are added as empty strings to keep their position.
                fixedLines.Add(trimmedLine);
            }

            // The count is local to each frame's block. Two unclosed .subckt lines in one frame
            // get two comment lines followed by two .ends lines.
            if (subCktBlocksCount > 0)
            {
                fixedLines.Add("* Not closed subcircuit in NSX block found");
                fixedLines.Add("* Force .ends directive");
                for (; subCktBlocksCount > 0; --subCktBlocksCount)
                    fixedLines.Add(".ends");
            }

            return fixedLines;
        }

        private void GenerateSpiceBlocks()
        {
            foreach (var spiceLine in spiceLines)
            {
                // Empty entries go through AddEmptyLine instead of AddTextBlock.
                if (!string.IsNullOrEmpty(spiceLine))
                {
                    AddTextBlock(spiceLine);
                }
                else
                {
                    AddEmptyLine();
                }
            }
        }

        private void GenerateHeader()
        {
            AddTextBlock("*Begin NSX text frames");
        }

        private void GenerateTrailer()
        {
            AddTextBlock("*End of NSX text frames");
        }
    }
}
