/*
 * Starts and stops capture, switches between normal and alert rates, and reports stacks with a
 * comment through DumpCallstacksEvent.
 */
namespace Melnotro.Performance {
    public interface ICallstackCapturer {
        void StartCapture ();
        void StopCapture ();
        void SetNormalCaptureRate ();
        void SetAlertCaptureRate (string comment);

        event DumpCallstacksEventHandler DumpCallstacksEvent;
    }
}
