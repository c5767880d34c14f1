/*
 * Scans a report template for placeholder signatures that start with a given prefix. Each
 * signature is widened backward over an HTML comment opener and forward over letters, digits, '_',
 * '-' and spaces. CheckTemplate then compares each pair of different signatures to see whether one
 * is a prefix of the other.
 */
using System.Collections.Generic;

namespace PDNAnalyzer.Source_Code.Report.Utils
{
    public static class ReportTemplateTester
    {
        private const string ErrorMessagePrefix = "SIGNATURE CHECKING WARNING: ";
        /// <summary>
        /// These are the characters a signature may continue with: ASCII letters, digits,
        /// underscore, hyphen and space.
        /// </summary>
        private const string AvailChars = "qazwsxedcrfvtgbyhnujmikolpQAZWSXEDCRFVTGBYHNUJMIKOLP_0123456789- ";

        public static void CheckTemplate(string template, string signaturePrefix)
        {
            List<string> signatures = CollectAllSignatures(template, signaturePrefix);

            for (int i = 0; i < signatures.Count - 1; ++i)
            {
                string leftSignature = signatures[i];

                for (int j = i + 1; j < signatures.Count; ++j)
                {
                    string rightSignature = signatures[j];
                    if (leftSignature.Equals(rightSignature))
                    {
                        continue;
                    }
                    
                    // The shorter signature's length sets how much of the longer one is compared,
                    // so "<!--A" against "<!--AB" compares "<!--A" with "<!--A".
                    bool rightIsLonger = rightSignature.Length > leftSignature.Length; 
                    if (rightIsLonger)
                    {
                        string rightPrefix = rightSignature.Substring(0, leftSignature.Length);
                        if (leftSignature.Equals(rightPrefix))
                        {
                        }
                    }
                    else
                    {
                        string leftPrefix = leftSignature.Substring(0, rightSignature.Length);
                        if (rightSignature.Equals(leftPrefix))
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds each occurrence of the prefix from left to right, resuming one character after the
        /// previous signature ends.
        /// </summary>
        private static List<string> CollectAllSignatures(string template, string signaturePrefix)
        {
            int startIndex = 0;
            List<string> signatures = new List<string>();
            while (true)
            {
                int index = template.IndexOf(signaturePrefix, startIndex);
                if (-1 == index)
                {
                    break;
                }

                int prefixIndex = index;
                // Steps back over '-', '-', '!' and '<' in turn, so "<!--PFX" is captured whole
                // while a bare prefix stays as it is.
                if (index > 0 && template[index - 1] == '-')
                {
                    --index;
                }
                if (index > 0 && template[index - 1] == '-')
                {
                    --index;
                }
                if (index > 0 && template[index - 1] == '!')
                {
                    --index;
                }
                if (index > 0 && template[index - 1] == '<')
                {
                    --index;
                }

                // The ending search starts at the prefix's last character, so the prefix itself is
                // always included.
                int endIndex = FindSignatureEnding(template, prefixIndex + signaturePrefix.Length - 1);
                if (-1 == endIndex)
                {
                    break;
                }
                startIndex = endIndex + 1;

                string signature = template.Substring(index, endIndex - index + 1);
                signatures.Add(signature);
            }

            return signatures;
        }

        /// <summary>
        /// Extends past startIndex while the characters are allowed, then drops trailing spaces.
        /// For example, "PFX_A }" read from the 'X' stops at the space before '}' and backs off to
        /// 'A'.
        /// </summary>
        private static int FindSignatureEnding(string template, int startIndex)
        {
            int endIndex = startIndex;
            for (int i = startIndex + 1; i < template.Length; ++i)
            {
                if (!AvailChars.Contains(template[i]))
                {
                    break;
                }

                endIndex = i;
            }

            while (template[endIndex] == ' ')
            {
                endIndex--;
            }

            return endIndex;
        }
    }
}
