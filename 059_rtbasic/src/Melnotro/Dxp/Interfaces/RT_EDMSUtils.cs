/*
 * Computes the next revision identifier for an item revision from the previous one and a naming
 * scheme, and answers lifecycle questions against a vault. SetNextRevisionId maps each level's
 * sequence name to an enum, increments only the first level through IncrementRevId, and copies the
 * rest. It then writes both the per-level values and the joined string onto the new revision.
 * Numeric levels are parsed, incremented and zero-padded. Alphabetic levels advance like an
 * odometer over a fixed character set, carrying to the left.
 */
using System;
using Rt_EDMS;

namespace Melnotro.Dxp.Interfaces
{
    public static class RT_EDMSUtils
    {
        /// <summary>
        /// The order of each character set defines the counting order for alphabetic levels.
        /// </summary>
        private const string cCharSet_UpperAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string cCharSet_LowerAlpha = "abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// These twenty letters omit I, O, Q, S, X and Z, so those letters never appear in an id
        /// generated for this sequence.
        /// </summary>
        private const string cCharSet_ASME_Y14_35M = "ABCDEFGHJKLMNPRTUVWY";

        public const string cParamName_DocumentUniqueID = "DocumentUniqueID";
        public const string cParamName_DocumentName = "DocumentName";
        public const string cParamName_ObjectUniqueID = "ObjectUniqueID";
        public const string cParamName_TextAuthorGUID = "TextAuthorGUID";
        public const string cParamName_AreaLeft = "AreaLeft";
        public const string cParamName_AreaTop = "AreaTop";
        public const string cParamName_AreaRight = "AreaRight";
        public const string cParamName_AreaBottom = "AreaBottom";
        public const string cParamName_TextLeft = "TextLeft";
        public const string cParamName_TextTop = "TextTop";
        public const string cParamName_TextRight = "TextRight";
        public const string cParamName_TextBottom = "TextBottom";
        public const string cParamName_Text = "Text";
        public const string cParamName_Collapsed = "Collapsed";
        public const string cParamName_SerializedData = "SerializedData";
        public const string cParamName_ThreadClosed = "ThreadClosed";
        public const string cParamName_LinkSubTypeGUID = "LinkSubTypeGUID";

        /// <summary>
        /// Left-pads to minWidth and never truncates: with minWidth 3, "7" becomes "007", while
        /// "1234" is returned unchanged. Only the numeric path calls this method, so in practice
        /// the pad character is '0'.
        /// </summary>
        private static string PadRevisionID(TULB_RevisionSequence sequence, int minWidth, string revId)
        {
            if (revId.Length < minWidth)
            {
                char padChar = '0';

                switch (sequence)
                {
                case TULB_RevisionSequence.eRevisionSequence_AlphaLower:
                    padChar = 'a';
                    break;
                case TULB_RevisionSequence.eRevisionSequence_AlphaUpper:
                case TULB_RevisionSequence.eRevisionSequence_ASME_Y14_35M:
                    padChar = 'A';
                    break;
                }

                return new string(padChar, minWidth - revId.Length) + revId;
            }

            return revId;
        }

        /// <summary>
        /// Advances one character within charset. An unknown character restarts at the first
        /// character with no carry. The last character wraps to the first and sets wrap so the
        /// caller carries left. With the uppercase set, "C" gives "D", "Z" gives "A" with wrap, and
        /// "1" gives "A" without wrap.
        /// </summary>
        private static string NextSequenceChar(string s, string charset, out bool wrap)
        {
            wrap = false;

            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // The comparison is ordinal, so case matters: "a" is not found in the uppercase set
            // and restarts at "A".
            int i = charset.IndexOf(s, StringComparison.Ordinal);

            if (i < 0)
            {
                return charset.Substring(0, 1);
            }

            i++;
            
            if (i < charset.Length)
            {
                return charset.Substring(i, 1);
            }

            wrap = true;

            return charset.Substring(0, 1);
        }

        private static string IncrementNumericRevId(string revId, TULB_RevisionSequence sequence, int minWidth)
        {
            // Any text that is not an integer, including an empty id, counts as 0, so the result
            // is "1". For example, "09" becomes "10" and "x" becomes "1" before padding.
            if (!int.TryParse(revId, out var numericRevId))
            {
                numericRevId = 0;
            }

            numericRevId++;

            return PadRevisionID(sequence, minWidth, numericRevId.ToString());
        }

        /// <summary>
        /// Works from the rightmost character, replacing each with its successor and stopping at
        /// the first one that does not wrap. If every position wrapped, wrapChar is prepended so
        /// the id grows by one character. For example, "AZ" becomes "BA" and "ZZ" becomes "AAA". An
        /// empty id runs no iterations and stays empty.
        /// </summary>
        private static string IncrementAlphaRevId(string revId, string sequence, string wrapChar)
        {
            bool wrap = false;
            string s = revId;
            int length = revId.Length;

            for (int index = length - 1; index >= 0; index--)
            {
                string x = revId.Substring(index, 1);
                x = NextSequenceChar(x, sequence, out wrap);
                s = s.Substring(0, index) + x + s.Substring(index + 1);
                if (!wrap)
                {
                    break;
                }
            }

            return wrap ? wrapChar + s : s;
        }

        /// <summary>
        /// Both numeric sequences increment the same way and differ only in name here. Any sequence
        /// value not listed yields an empty id.
        /// </summary>
        private static string IncrementRevId(TULB_RevisionSequence sequence, int minWidth, string revId)
        {
            switch (sequence)
            {
            case TULB_RevisionSequence.eRevisionSequence_NumericZero:
            case TULB_RevisionSequence.eRevisionSequence_NumericOne:
                return IncrementNumericRevId(revId, sequence, minWidth);
            
            case TULB_RevisionSequence.eRevisionSequence_AlphaUpper:
                return IncrementAlphaRevId(revId, cCharSet_UpperAlpha, "A");
            
            case TULB_RevisionSequence.eRevisionSequence_AlphaLower:
                return IncrementAlphaRevId(revId, cCharSet_LowerAlpha, "a");
            
            case TULB_RevisionSequence.eRevisionSequence_ASME_Y14_35M:
                return IncrementAlphaRevId(revId, cCharSet_ASME_Y14_35M, "A");
            
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Matches names ignoring case. Any other string, including "NumericOne", falls through to
        /// NumericOne. A null value throws, because Equals is called on it.
        /// </summary>
        private static TULB_RevisionSequence ULB_RevisionSequenceFromString(string value)
        {
            if (value.Equals("NumericZero", StringComparison.OrdinalIgnoreCase))
            {
                return TULB_RevisionSequence.eRevisionSequence_NumericZero;
            }

            if (value.Equals("AlphaUpper", StringComparison.OrdinalIgnoreCase))
            {
                return TULB_RevisionSequence.eRevisionSequence_AlphaUpper;
            }

            if (value.Equals("AlphaLower", StringComparison.OrdinalIgnoreCase))
            {
                return TULB_RevisionSequence.eRevisionSequence_AlphaLower;
            }

            if (value.Equals("ASME_Y14_35M", StringComparison.OrdinalIgnoreCase))
            {
                return TULB_RevisionSequence.eRevisionSequence_ASME_Y14_35M;
            }

            return TULB_RevisionSequence.eRevisionSequence_NumericOne;
        }

        /// <summary>
        /// Does nothing unless all three arguments are present, the scheme has at least one level,
        /// and the previous revision has exactly as many id levels as the scheme. In every other
        /// case the new revision is left untouched.
        /// </summary>
        public static void SetNextRevisionId(IULB_ItemRevision revision, IULB_ItemRevision prevRevision, IULB_RevisionNamingScheme revisionScheme)
        {
            if (revision == null || prevRevision == null || revisionScheme == null || revisionScheme.GetLevelCount() == 0)
            {
                return;
            }

            if (prevRevision.GetRevisionIdLevelCount() != revisionScheme.GetLevelCount())
            {
                return;
            }

            // Clearing first lets the Add calls below rebuild the level and separator lists in
            // scheme order with nothing left over.
            revision.ClearRevisionIdLevels();
            revision.ClearRevisionIdSeparators();

            string revId = string.Empty;
            int levels = revisionScheme.GetLevelCount();

            for (int index = 0; index < levels; index++)
            {
                IULB_RevisionNameLevel revisionLevel = revisionScheme.GetLevel(index);

                // Increment the revision only for the first level.  
                // For all other levels, take the revision from the previous revision.
                string nextRevId = index == 0
                    ? IncrementRevId(ULB_RevisionSequenceFromString(revisionLevel.GetSequence()), revisionLevel.GetMinimumWidth(), prevRevision.GetRevisionIdLevel(index))
                    : prevRevision.GetRevisionIdLevel(index);
                
                revision.AddRevisionIdLevel(nextRevId);
                revision.AddRevisionIdSeparator(revisionLevel.GetSeparator());

                // Each level is prepended, so level 0 ends up rightmost and the string begins with
                // the last level's separator. For example, two levels with separators s0 and s1,
                // previous ids "A" (level 0, uppercase) and "3", give s1 + "3" + s0 + "B".
                revId = revisionLevel.GetSeparator() + nextRevId + revId;
            }

            revision.SetRevisionId(revId);
        }

        public static bool ItemRevisionInPlannedState(IEDMS_Vault vault, IULB_ItemRevision itemRevision)
        {
            if (vault == null || itemRevision == null)
            {
                return false;
            }

            // Returns true only when the revision's state GUID resolves to a state and that state
            // is flagged as initial. An unknown GUID gives false.
            IULB_LifeCycleState lifeCycleState = vault.LifeCycleStateByGUID(itemRevision.GetLifeCycleStateGUID());
            return lifeCycleState?.GetIsInitialState() ?? false;
        }

        public static IULB_LifeCycleState GetInitialLifeCycleState(IEDMS_Vault vault, string definitionGUID)
        {
            // A null vault or an unknown definition GUID gives null.
            IULB_LifeCycleDefinition lifeCycleDefinition = vault?.LifeCycleDefinitionByGUID(definitionGUID);
            
            if (lifeCycleDefinition == null)
            {
                return null;
            }

            return GetInitialLifeCycleState(lifeCycleDefinition);
        }

        private static IULB_LifeCycleState GetInitialLifeCycleState(IULB_LifeCycleDefinition definition)
        {
            if (definition == null)
            {
                return null;
            }

            // Stages and their states are searched in index order, and the first initial state
            // found is returned. If none is found, the result is null.
            int stageCount = definition.GetStageCount();
            for (int stageIndex = 0; stageIndex < stageCount; stageIndex++)
            {
                IULB_LifeCycleStage stage = definition.GetStage(stageIndex);
                
                int stateCount = stage.GetStateCount();
                for (int stateIndex = 0; stateIndex < stateCount; stateIndex++)
                {
                    IULB_LifeCycleState state = stage.GetState(stateIndex);
                    if (state.GetIsInitialState())
                    {
                        return state;
                    }
                }
            }

            return null;
        }
    }
}
