/*
 * Aperture code limits, parameter name strings and a read-only table giving the stored text for
 * each listed file subject.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RT_GerberOutputs
{
    public class Consts
    {
        /// <summary>
        /// Codes 10 to 9999 pass these limits while the standard range ends at 999, so codes 1000
        /// to 9999 lie between the two upper bounds.
        /// </summary>
        public const int kMinDCode = 10;                    // Lowest valid aperture code
        public const int kMaxDCode = 9999;                  // Highest valid aperture code
        public const int kMaxDCodeGerberSpecification = 999;  // Highest valid standard aperture code

        // Parameter names
        public const string cParamName_DrawComments = "DrawComments";
        /// <summary>
        /// Const strings are compiled into each referencing assembly, so a renamed parameter
        /// reaches a caller only after that caller is rebuilt.
        /// </summary>
        public const string cParamName_PrintKind    = "PrintKind";
        public const string cParamName_PrintWhat    = "PrintWhat";
        public const string cParamName_Record       = "Record";

        // narrowing conversions are not possible in read only arrays
        public static readonly IReadOnlyDictionary<TFileSubject, string> cFileSubjectValues = new ReadOnlyDictionary<TFileSubject, string>(
            new Dictionary<TFileSubject, string> {
                {TFileSubject.fsNone, "None"},
                {TFileSubject.fsAutoDetect, "Autodetect"},
                {TFileSubject.fsSinglePCB, "Single"},
                {TFileSubject.fsArray, "CustomerPanel"},
                {TFileSubject.fsProductionPanel, "ProductionPanel"},
                {TFileSubject.fsCoupon, "Coupon"},
                {TFileSubject.fsOther, "Other"}});
    }
}
