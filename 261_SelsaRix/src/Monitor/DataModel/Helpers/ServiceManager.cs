/*
 * Keeps one shared named-pipe client to the uploader service in static fields and polls it every
 * second for upload state. The static constructor reads the address, creates the timer and makes
 * the first connection attempt. On each tick the handler either fetches GetUploads and passes the
 * reply to the monitoring callback, or passes null and tries to reconnect. SetActiveState and
 * ClearAndUpdate act only while the client is Opened. CloseServiceConnection ends polling for good
 * by disposing the timer.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Timers;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.Monitor.UploaderServiceReference;

namespace SelsaRix.Monitor.DataModel.Helpers
{
    public static class ServiceManager
    {
        static string serviceAddress;
        static Timer timer;
        static UploaderServiceClient uploaderService;

        static ServiceManager()
        {
            serviceAddress = Properties.Resources.ServiceAddress;
            timer = new Timer(1000); //1 sec
            InitializeService();
        }

        static void InitializeService()
        {
            try
            {
                // A client that is Created, Opening or Opened is kept, while a missing one or one
                // that is Closing, Closed or Faulted is replaced by a new client.
                if (uploaderService == null ||
                    uploaderService.State != CommunicationState.Created &&
                    uploaderService.State != CommunicationState.Opening &&
                    uploaderService.State != CommunicationState.Opened)
                {
                    NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                    // Int32.MaxValue lifts the binding's default size limits so that a large
                    // GetUploads reply is not rejected.
                    binding.MaxBufferSize = Int32.MaxValue;
                    binding.MaxReceivedMessageSize = Int32.MaxValue;

                    EndpointAddress address = new EndpointAddress(serviceAddress);
                    uploaderService = new UploaderServiceClient(binding, address);
                    uploaderService.Open();
                }
            }
            catch
            {
                //Ignore, next timer tick will try to create service connection again
            }
        }

        public static void StartMonitoring(Func<GetUploadsState, Task> callback)
        {
            // Each call attaches one more handler to the shared timer.
            timer.Elapsed += async (sender, e) =>
            {
                // Stopping the timer before the awaits keeps ticks from overlapping, and with the
                // restart in finally each poll starts about a second after the previous one ends.
                StopTimer();
                try
                {
                    if (uploaderService == null || uploaderService.State != CommunicationState.Opened)
                    {
                        // Null tells the callback that the service is unreachable, and only a
                        // later tick calls GetUploads, once the reconnect has had a chance to
                        // open.
                        await callback?.Invoke(null);
                        InitializeService();
                        return;
                    }

                    var result = await uploaderService.GetUploadsAsync();
                    // A reply with neither data nor files is dropped without calling the callback.
                    if (result == null || result.data == null && result.files == null) return;
                    await callback?.Invoke(result);
                }
                catch
                {
                    //Ignore, next timer tick will try to create service connection again
                    await callback?.Invoke(null);
                }
                finally
                {
                    // Restarting in finally keeps polling going after a failure, and a failed tick
                    // is how the connection gets rebuilt. Once the connection is closed the timer
                    // is disposed and is not restarted.
                    try { StartTimer(); } catch (ObjectDisposedException) { }
                }
            };

            StartTimer();
        }

        public static void SetActiveState(bool state, Action callback)
        {
            if (uploaderService == null || uploaderService.State != CommunicationState.Opened) return;
            uploaderService.SetActiveState(state);
            callback?.Invoke();
        }

        public static async Task ClearAndUpdate()
        {
            if (uploaderService == null || uploaderService.State != CommunicationState.Opened) return;
            await uploaderService.ClearUploadsDataAsync();
        }

        public static void StartTimer() { timer.Start(); }
        public static void StopTimer() { timer.Stop(); }

        public static void CloseServiceConnection()
        {
            StopTimer();
            timer.Dispose();
            try
            {
                // Close is tried first; if it throws or leaves the client not Closed, the finally
                // aborts it. Setting the field to null makes SetActiveState and ClearAndUpdate
                // return early.
                if (uploaderService?.State != CommunicationState.Closed)
                {
                    uploaderService.Close();
                }
            }
            catch { }
            finally
            {
                if (uploaderService?.State != CommunicationState.Closed)
                {
                    uploaderService?.Abort();
                }
                uploaderService = null;
            }
        }
    }
}
