/*
 * A log record with a type category, a severity level, a message and details, an optional
 * exception code and text, and the id of the object it concerns.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class LogEntry
    {
        /// <summary>
        /// Members take numbers from zero in declared order, so Warning is 0 and is the Level of
        /// any entry that doesn't set one. Inserting a member anywhere but at the end would
        /// renumber the members after it.
        /// </summary>
        public enum Status
        {
            Warning,
            Error,
            Exception,
            Notification,
            Critical,
            Info,
            eLevel_Fatal,
            // Another version's name that part 009 reads.
            Problem,
            NoProblem,
            Unknown,
        }

        /// <summary>
        /// None is 0 and is the Type of any entry that doesn't set one.
        /// </summary>
        public enum LogType
        {
            None,
            MicroSegment,
            SelfIntersection,
            NonUniqueID,
            DublicatedLayerName,
            BendingAreaIsOutOfRegion,
            UnprocessedSplitLine,
            SplitLineInsideBendingArea,
            RegionNotLocked,
            DifferentThicknessFlex,
            BendingAreasCrossing,
            BendAreaIsTooClose,
            DisabledLayersInStack,
            BendOnRigid,
            BendIsTooSmall,
            BendWithoutRegion,
            DuplicatedBends,
            DisconnectedRegion,
            DuplicateHoleIdentifiers,
            Undefined,
            // Another version's name that part 009 reads.
            BendingLine,
            BoardRegion,
            BoardSplit,
            ClearanceLine,
            Common,
            Console,
            DesignData,
            Diagnostics,
            Error,
            Fatal,
            FormedRoute,
            FoundDuplicatedObject,
            FoundInvalidObject,
            General,
            Info,
            Material,
            Normal,
            PcbProperties,
            Precheck,
            PreflightStepWarning,
            RigidFlex,
            ServerObject,
            SplitLine,
            StackupRequirementsUnfulfilled,
            Warning,
        }

        public LogType Type { get; set; }

        public Status Level { get; set; }

        public string Message { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// Nullable, so a missing code can be told apart from a code of 0.
        /// </summary>
        public int? ExceptionCode { get; set; }

        public string ExceptionString { get; set; }

        public string ObjectId { get; set; }
    }
}
