/*
 * Groups string constants: the server name, two document kind names, a document name format and
 * the UI settings section name. It also holds analytics event names, fixed words of the scope
 * expression language and validation messages.
 */
namespace Melnotro.ConstraintsManager.Globals
{
    public static class Constants
    {
        public const string ServerName = "ConstraintsManager";
        public const string RegularDoc = "CmDoc";
        public const string PCBDoc = "CmPcbDoc";
        /// <summary>
        /// A format string whose {0} is replaced by a name; formatting it with "Board" gives "Board
        /// [Constraints]".
        /// </summary>
        public const string PcbDocumentName = "{0} [Constraints]";

        public const string UISectionName = "UISettings";

        /// <summary>
        /// Event names; RemoveRule and CreateRule end in a dot, unlike the rest.
        /// </summary>
        public static class Analytics
        {
            public const string QueryHelper = "OpenQueryHelper";
            public const string QueryBuilder = "OpenQueryBuilder";
            public const string CrossProbe = "CrossProbe";
            public const string ExportScopes = "ExportCustomScopes";
            public const string ImportScopes = "ImportCustomScopes";
            public const string RemoveRule = "RemoveRule.";
            public const string CreateRule = "CreateRule.";
            public const string ImportFromLibrary = "ImportFromLibrary";
            public const string ExportToLibrary = "ExportToLibrary";
            public const string DisplayDesignTab = "DisplayTab";
        }

        public static class Expressions
        {
            /// <summary>
            /// Name used for a scope that has no known name.
            /// </summary>
            public const string UnknownScopeName = "Undefined";

            // The magick string can't be locaized because it is a part of language syntax.
            public const string PredefinedMiddleLayerName = "Mid";
            public const string PredefinedOutsideLayerName = "Outside";

            /// <summary>
            /// The predefined scope expressions: All, Same and Not Same.
            /// </summary>
            public const string PredefinedExpressionAll = "All";
            public const string PredefinedExpressionSelf = "Same";
            public const string PredefinedExpressionNotSelf = "Not Same";

            public const string OnBottomLayerExpression = "OnBottomLayer";
            public const string OnMidLayerExpression = "OnMid";
            public const string OnOutsideLayerExpression = "OnOutside";
            public const string OnTopLayerExpression = "OnTopLayer";
        }

        /// <summary>
        /// Texts of validation errors; the priority message gives the range as 0 to 999999.
        /// </summary>
        public static class Validations
        {
            public const string NameCanNotBeEmptyError = @"Name can not be empty";
            public const string NameMustBeUniqueError  = @"Name must be unique";
            public const string PriorityMustBeInRange = @"Priority mast be in range of 0 - 999999";
        }
    }
}
