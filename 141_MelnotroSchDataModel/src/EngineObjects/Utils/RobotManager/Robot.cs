/*
 * Dispatches schematic events to overridable hooks: HandleEvent reads an event's id and calls the
 * matching virtual On… method. Every hook does nothing here except the invalid/valid pair, which
 * move a shared invalidation counter. That counter gates routing: while it is non-zero, only the
 * system-invalid, system-valid and document-unregistration events get through, so a robot stops
 * reacting until enough valid events arrive. RobotAbort is separate from the event path: on every
 * fifth call it polls the thread's message queue to decide whether to report an abort, and it
 * passes one pending message on to its window.
 */
using WindowsApi;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.RobotManager
{
    public class Robot : IRobot
    {
        #region Fields

        /// <summary>
        /// Priority values that subclasses hand to the constructor; they are shorts widened to the
        /// int Priority property. The two subclasses in this document use
        /// CommentThreadsRobotPriority and CrossOverRobotPriority.
        /// </summary>
        protected const short LiveUpdateRobotPriority = 10000;
        protected const short SystemRobotPriority = 9000;
        protected const short ComponentImplementationRobotPriority = 8000;
        protected const short ViewNotifierRobotPriority = 6000;
        protected const short UndoRedoRobotPriority = 5000;
        protected const short DynamicCompilationRobotPriority = 4500;
        protected const short CommentThreadsRobotPriority = 3500;
        protected const short CrossOverRobotPriority = 3000;
        protected const short UpdateSelectionCentrePointRobotPriority = 2000;
        /// <summary>
        /// Static, so one call count is shared by every robot instance, and the every-fifth-call
        /// check in RobotAbort counts calls across all robots together.
        /// </summary>
        private static int keyAbortCount = 0;
        /// <summary>
        /// Invalidation depth: 0 means valid, each system-invalid event adds one and each
        /// system-valid event removes one. Two invalid events followed by one valid event leave it
        /// at 1, which is still invalid.
        /// </summary>
        private int systemValid;

        #endregion

        #region Properties

        public string Name { get; }
        public bool IsSystemRobot { get; }
        public int Priority { get; }

        #endregion

        #region Constructor

        public Robot(int priority, string name)
        {
            systemValid = 0;
            // Every robot built through this constructor reports itself as a system robot; no
            // parameter changes that.
            IsSystemRobot = true;
            Name = name;

            Priority = priority;
        }

        #endregion

        #region Methods

        private bool SystemValid()
        {
            // A compare-exchange with 0 as both the value and the comparand acts as an atomic
            // read: it writes only when the field is already 0, so the field keeps its value
            // either way.
            return Interlocked.CompareExchange(ref systemValid, 0, 0) == 0;
        }

        public virtual bool RobotAbort()
        {
            bool wasAborted = false;

            // Example: calls 1 to 4 return false without touching the queue; call 5 checks it, and
            // so do calls 10, 15 and so on.
            keyAbortCount++;
            if (keyAbortCount % 5 == 0)
            {
                // Peeks, with flag 1, for a message with an id from 0x0100 to 0x0109 on any window
                // of the calling thread. A peeked message counts only if its id is 0x0100 or
                // 0x0104.
                bool wasFoundAbort = WinApi.PeekMessage(out MSG keyMsg, IntPtr.Zero, 0x0100, 0x0109, 1);
                wasFoundAbort = wasFoundAbort && keyMsg.message is 0x0100u or 0x0104u;

                // An abort needs both a matching message and a wParam of 27; any other matching
                // message leaves the result false.
                if (wasFoundAbort && (int)keyMsg.wParam == 27)
                {
                    wasAborted = true;
                }

                // Whatever the abort result, one message with id 0x0200 is peeked and sent to its
                // own window with SendMessage, which does not return until that window has handled
                // it.
                if (WinApi.PeekMessage(out MSG nativeMsg, IntPtr.Zero, 0x0200, 0x0200, 1))
                {
                    WinApi.SendMessage(nativeMsg.hwnd, nativeMsg.message, nativeMsg.wParam, nativeMsg.lParam);
                }
            }

            return wasAborted;
        }

        public virtual void HandleEvent(ref ISchEvent schEvent)
        {
            // While the system is invalid, only these three ids are routed, so the counter can
            // still return to zero and unregistration is still seen; every other event is dropped.
            if (!SystemValid())
            {
                switch (schEvent.GetId())
                {
                    case SchEventId.SCH_EV_SYSTEMINVALID: OnSystemInvalid(ref schEvent); break;
                    case SchEventId.SCH_EV_SYSTEMVALID: OnSystemValid(ref schEvent); break;
                    case SchEventId.SCH_EV_DOCUMENTUNREGISTRATION: OnDocumentUnregistration(ref schEvent); break;
                }

                return;
            }

            // Ids that are not listed fall through and no hook is called.
            switch (schEvent.GetId())
            {
                case SchEventId.SCH_EV_NULLMESSAGE: OnNullMessage(ref schEvent); break;
                case SchEventId.SCH_EV_BEGINMODIFY: OnBeginModify(ref schEvent); break;
                case SchEventId.SCH_EV_PRIMITIVEREGISTRATION: OnPrimitiveRegistration(ref schEvent); break;
                case SchEventId.SCH_EV_ENDMODIFY: OnEndModify(ref schEvent); break;
                case SchEventId.SCH_EV_CANCELMODIFY: OnCancelModify(ref schEvent); break;
                case SchEventId.SCH_EV_CREATE: OnCreate(ref schEvent); break;
                case SchEventId.SCH_EV_DESTROY: OnDestroy(ref schEvent); break;
                case SchEventId.SCH_EV_PROCESSSTART: OnProcessStart(ref schEvent); break;
                case SchEventId.SCH_EV_PROCESSEND: OnProcessEnd(ref schEvent); break;
                case SchEventId.SCH_EV_PROCESSCANCEL: OnProcessCancel(ref schEvent); break;
                case SchEventId.SCH_EV_YIELDTOROBOTS: OnYieldToRobots(ref schEvent); break;
                case SchEventId.SCH_EV_CYCLEEND: OnCycleEnd(ref schEvent); break;
                case SchEventId.SCH_EV_CYCLESTART: OnCycleStart(ref schEvent); break;
                case SchEventId.SCH_EV_SYSTEMINVALID: OnSystemInvalid(ref schEvent); break;
                case SchEventId.SCH_EV_SYSTEMVALID: OnSystemValid(ref schEvent); break;
                case SchEventId.SCH_EV_DOCUMENTUNREGISTRATION: OnDocumentUnregistration(ref schEvent); break;
                case SchEventId.SCH_EV_BEFOREPROCESSEND: OnBeforeProcessEnd(ref schEvent); break;
            }
        }

        public virtual void OnNullMessage(ref ISchEvent schEvent)
        {
        }

        public virtual void OnBeginModify(ref ISchEvent schEvent)
        {
        }

        public virtual void OnPrimitiveRegistration(ref ISchEvent schEvent)
        {
        }

        public virtual void OnEndModify(ref ISchEvent schEvent)
        {
        }

        public virtual void OnCancelModify(ref ISchEvent schEvent)
        {
        }

        public virtual void OnCreate(ref ISchEvent schEvent)
        {
        }

        public virtual void OnDestroy(ref ISchEvent schEvent)
        {
        }

        public virtual void OnProcessStart(ref ISchEvent schEvent)
        {
        }

        public virtual void OnProcessEnd(ref ISchEvent schEvent)
        {
        }

        public virtual void OnProcessCancel(ref ISchEvent schEvent)
        {
        }

        public virtual void OnYieldToRobots(ref ISchEvent schEvent)
        {
        }

        public virtual void OnCycleEnd(ref ISchEvent schEvent)
        {
        }

        public virtual void OnCycleStart(ref ISchEvent schEvent)
        {
        }

        /// <summary>
        /// Overrides must call this base version; otherwise the counter never rises and HandleEvent
        /// keeps routing every event while the system is invalid.
        /// </summary>
        public virtual void OnSystemInvalid(ref ISchEvent schEvent)
        {
            Interlocked.Increment(ref systemValid);
        }

        /// <summary>
        /// This is the mirror of OnSystemInvalid. An override that skips it leaves the counter
        /// raised, and the robot then routes only the three fallback events.
        /// </summary>
        public virtual void OnSystemValid(ref ISchEvent schEvent)
        {
            Interlocked.Decrement(ref systemValid);
        }

        public virtual void OnDocumentUnregistration(ref ISchEvent schEvent)
        {
        }

        public virtual void OnBeforeProcessEnd(ref ISchEvent schEvent)
        {
        }
        #endregion
    }
}
