/*
 * Defines integer notification codes, each stored as a const int, for cross-select events and for
 * view events, mostly as Begin and End pairs.
 */
namespace EDP.Common.Notifications
{
    public class Consts
    {
        /// <summary>
        /// Cross-select codes step by ten, from 300 to 340.
        /// </summary>
        public const int cFastCrossSelect                              = 300;
        public const int cBatchFastCrossSelectBegin                    = 310;
        public const int cBatchFastCrossSelectEnd                      = 320;

        /// <summary>
        /// The system batch pair follows the same step of ten after 320.
        /// </summary>
        public const int cSysBatchFastCrossSelectBegin                 = 330;
        public const int cSysBatchFastCrossSelectEnd                   = 340;

        /// <summary>
        /// View codes run without gaps from 368 to 377 and share no value with the cross-select
        /// codes.
        /// </summary>
        public const int cViewNotification_InteractiveProcessBegin          = 368;
        public const int cViewNotification_InteractiveProcessEnd            = 369;
        public const int cViewNotification_InteractiveProcessPropertyChanged= 370;
        public const int cViewNotification_PointerProcessBegin              = 371;
        public const int cViewNotification_PointerProcessEnd                = 372;
        public const int cViewNotification_ShowObjectsProperties            = 373;
        public const int cViewNotification_DraggingBegin                    = 374;
        public const int cViewNotification_DraggingEnd                      = 375;
        /// <summary>
        /// The global pair uses its own codes, 376 and 377, apart from the plain pair at 368 and
        /// 369.
        /// </summary>
        public const int cViewNotification_InteractiveProcessGlobalBegin    = 376;
        public const int cViewNotification_InteractiveProcessGlobalEnd      = 377;
    }
}
