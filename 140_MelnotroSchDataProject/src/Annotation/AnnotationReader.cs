/*
 * Parses an INI-style annotation file into an AnnotationDataContainer. Read walks the lines once
 * and changes a section state at each bracketed header. It splits every other line at the first
 * '=' and hands the pair to the handler for the current section. Each key is a field prefix
 * followed by a record index, and GetNumber grows the target list up to that index, so a record is
 * built one field at a time and its lines may come in any order. IsIndexInRange caps the index at
 * the file's line count before any list is grown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Data.Project.Annotation
{
    public static class AnnotationReader
    {
        /// <summary>
        /// Header prefixes are tried in this order with a case-insensitive StartsWith. The bare "["
        /// entry is last, so any other header maps to eUnknown and First never fails for a line
        /// that starts with "[".
        /// </summary>
        private static readonly List<Tuple<string, AnnotationReader.AnnotationFileState>> AnnotationFileStates = new List<Tuple<string, AnnotationReader.AnnotationFileState>>
        {
            Tuple.Create<string, AnnotationFileState>("[DesignatorManager]", AnnotationReader.AnnotationFileState.eDesignatorManager),
            Tuple.Create<string, AnnotationFileState>("[SheetNumberManager]", AnnotationReader.AnnotationFileState.eSheetNumberManager),
            Tuple.Create<string, AnnotationFileState>("[NetNameManager]", AnnotationReader.AnnotationFileState.eNetNameManager),
            Tuple.Create<string, AnnotationFileState>("[", AnnotationReader.AnnotationFileState.eUnknown)
        };
        
        /// <summary>
        /// Sets one of the two name fields on the record at the key's index. A key that matches
        /// neither prefix leaves the container unchanged, and HierarchyPathWithPartUniqueIds is
        /// never set here.
        /// </summary>
        private static void ReadNetNames(AnnotationDataContainer container, ReadOnlySpan<char> key, ReadOnlySpan<char> value)
        {
            NetNameAnnotationData netNameAnnotationData = AnnotationReader.GetNumber<NetNameAnnotationData>(key, "OriginalNetName", container.NetNameAnnotations);
            if (netNameAnnotationData != null)
            {
                netNameAnnotationData.OriginalNetName = value.ToString();
                return;
            }
            if ((netNameAnnotationData = AnnotationReader.GetNumber<NetNameAnnotationData>(key, "OverrideNetName", container.NetNameAnnotations)) != null)
            {
                netNameAnnotationData.OverrideNetName = value.ToString();
            }
        }
        
        /// <summary>
        /// Returns an empty container when the file does not exist. Lines before the first header,
        /// and lines in unknown sections, are ignored because the state starts as eUnknown and goes
        /// back to it at such headers.
        /// </summary>
        public static AnnotationDataContainer Read(string filePath)
        {
            AnnotationDataContainer annotationDataContainer = new AnnotationDataContainer();
            if (!File.Exists(filePath))
            {
                return annotationDataContainer;
            }
            string[] lines = FileHelper.ReadFileSafe(filePath);
            AnnotationReader.AnnotationFileState annotationFileState = AnnotationReader.AnnotationFileState.eUnknown;
            foreach (string line in lines)
            {
                if (line.StartsWith("["))
                {
                    annotationFileState = AnnotationReader.AnnotationFileStates.First((Tuple<string, AnnotationReader.AnnotationFileState> state) =>
                    {
                        return line.StartsWith(state.Item1, StringComparison.OrdinalIgnoreCase);
                    }).Item2;
                }
                else
                {
                    ReadOnlySpan<char> key;
                    ReadOnlySpan<char> value;
                    // Lines without '=' are skipped, and so are keys whose index is not below the
                    // file's line count. Example: in a 40-line file LogicalDesignator12=U3 passes,
                    // but LogicalDesignator40=U3 does not, because 40 < 40 is false.
                    if (annotationFileState != AnnotationReader.AnnotationFileState.eUnknown && AnnotationReader.Split(line, out key, out value) && AnnotationReader.IsIndexInRange(key, lines.Length))
                    {
                        switch (annotationFileState)
                        {
                            case AnnotationReader.AnnotationFileState.eDesignatorManager:
                                {
                                    DesignatorAnnotationData designatorAnnotationData = AnnotationReader.GetNumber<DesignatorAnnotationData>(key, "LogicalDesignator", annotationDataContainer.DesignatorAnnotations);
                                    if (designatorAnnotationData != null)
                                    {
                                        designatorAnnotationData.LogicalDesignator = value.ToString();
                                        continue;
                                    }
                                    // PhysicalDesignatorLocked keys also start with
                                    // PhysicalDesignator, but the rest, such as Locked2, does not
                                    // parse as a number. GetNumber therefore returns null here,
                                    // and the Locked check below takes those lines.
                                    if ((designatorAnnotationData = AnnotationReader.GetNumber<DesignatorAnnotationData>(key, "PhysicalDesignator", annotationDataContainer.DesignatorAnnotations)) != null)
                                    {
                                        designatorAnnotationData.PhysicalDesignator = value.ToString();
                                        continue;
                                    }
                                    if ((designatorAnnotationData = AnnotationReader.GetNumber<DesignatorAnnotationData>(key, "UniqueID", annotationDataContainer.DesignatorAnnotations)) != null)
                                    {
                                        designatorAnnotationData.HierarchyPathWithPartUniqueIds = value.ToString();
                                        continue;
                                    }
                                    if ((designatorAnnotationData = AnnotationReader.GetNumber<DesignatorAnnotationData>(key, "PhysicalDesignatorLocked", annotationDataContainer.DesignatorAnnotations)) == null)
                                    {
                                        continue;
                                    }
                                    // Any value other than exactly "0" counts as locked, including
                                    // an empty value or "false".
                                    designatorAnnotationData.PhysicalDesignatorLocked = !value.SequenceEqual("0".AsSpan());
                                    continue;
                                }
                            case AnnotationReader.AnnotationFileState.eSheetNumberManager:
                                {
                                    SheetNumberAnnotationData sheetNumberAnnotationData = AnnotationReader.GetNumber<SheetNumberAnnotationData>(key, "DocumentName", annotationDataContainer.SheetNumberAnnotations);
                                    if (sheetNumberAnnotationData != null)
                                    {
                                        sheetNumberAnnotationData.SchematicFileName = value.ToString();
                                        continue;
                                    }
                                    if ((sheetNumberAnnotationData = AnnotationReader.GetNumber<SheetNumberAnnotationData>(key, "SheetNumber", annotationDataContainer.SheetNumberAnnotations)) != null)
                                    {
                                        sheetNumberAnnotationData.SheetNumber = value.ToString();
                                        continue;
                                    }
                                    if ((sheetNumberAnnotationData = AnnotationReader.GetNumber<SheetNumberAnnotationData>(key, "UniqueIDPath", annotationDataContainer.SheetNumberAnnotations)) == null)
                                    {
                                        continue;
                                    }
                                    sheetNumberAnnotationData.HierarchyPathWithPartUniqueIds = value.ToString();
                                    continue;
                                }
                            // Net name lines leave the switch and are handled by ReadNetNames
                            // after it.
                            case AnnotationReader.AnnotationFileState.eNetNameManager:
                                break;
                            default:
                                continue;
                        }
                        AnnotationReader.ReadNetNames(annotationDataContainer, key, value);
                    }
                }
            }
            return annotationDataContainer;
        }
        
        /// <summary>
        /// Splits at the first '=', so the value may itself contain '='; for A=B=C the key is A and
        /// the value is B=C. Returns false, with empty spans, when the line has no '='.
        /// </summary>
        private static bool Split(string line, out ReadOnlySpan<char> key, out ReadOnlySpan<char> value)
        {
            int separatorIndex = line.IndexOf('=');
            if (separatorIndex != -1)
            {
                key = line.SubstringAsSpan(0, separatorIndex);
                value = line.SubstringAsSpan(separatorIndex + 1, line.Length - separatorIndex - 1);
                return true;
            }
            key = default(ReadOnlySpan<char>);
            value = default(ReadOnlySpan<char>);
            return false;
        }
        
        /// <summary>
        /// Skips the key's leading letters and parses the rest as the index. A rest that does not
        /// parse counts as in range, which leaves the prefix checks in GetNumber to reject the
        /// line. A parsed index must be at least zero and below count.
        /// </summary>
        private static bool IsIndexInRange(ReadOnlySpan<char> key, int count)
        {
            int start = 0;
            while (start < key.Length && char.IsLetter(key[start]))
            {
                start++;
            }
            int index;
            return !int.TryParse(key.Slice(start).ToString(), out index) || (index >= 0 && index < count);
        }
        
        /// <summary>
        /// Compares the key with expectedPrefix case-insensitively and parses the text after it as
        /// the record index. It then pads the list with records made by their parameterless
        /// constructors until that index exists. Example: with an empty list, SheetNumber2 adds
        /// three records and returns the third, and records 0 and 1 keep unset fields until their
        /// own lines arrive. Returns null on a prefix mismatch, unparseable text or a negative
        /// index.
        /// </summary>
        private static T GetNumber<T>(ReadOnlySpan<char> value, string expectedPrefix, List<T> annotations) where T : AnnotationData
        {
            if (!value.StartsWith(expectedPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return default(T);
            }
            int index;
            if (!int.TryParse(value.Slice(expectedPrefix.Length).ToString(), out index) || index < 0)
            {
                return default(T);
            }
            while (annotations.Count <= index)
            {
                annotations.Add(Activator.CreateInstance<T>());
            }
            return annotations[index];
        }
        
        /// <summary>
        /// The section the reader is in; under eUnknown, key lines are ignored.
        /// </summary>
        private enum AnnotationFileState
        {
            eDesignatorManager,
            eSheetNumberManager,
            eNetNameManager,
            eUnknown
        }
    }
}
