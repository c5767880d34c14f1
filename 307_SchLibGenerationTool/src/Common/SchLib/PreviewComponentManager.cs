// ReSharper disable InconsistentlySynchronizedField
namespace SchLibGenerationTool.Common.SchLib
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using SCH;

    using SchLibGenerationTool.Model;

    /// <summary>
    /// Provides methods for creating a preview component.
    /// </summary>
    public class PreviewComponentManager
    {
        /// <summary>
        /// Is an object to lock.
        /// </summary>
        private readonly object locked = new object();

        /// <summary>
        /// Is the token to cancel the task.
        /// </summary>
        private CancellationTokenSource tokenSource;

        /// <summary>
        /// Indicates that further use of this object should be terminated.
        /// </summary>
        private volatile bool isBreak;

        /// <summary>
        /// Сreates a preview component asynchronously.
        /// </summary>
        /// <param name="pinsInfo">Is pins.</param>
        /// <param name="fileName">Is the name of the file.</param>
        /// <param name="libReference">Is the name of the component.</param>
        /// <param name="delay">Is the delay in ms.</param>
        /// <returns>Task state.</returns>
        public Task<bool> CreatePreviewComponentAsync(PinsInfo pinsInfo, string fileName, string libReference, int delay)
        {
            if (pinsInfo == null)
            {
                throw new ArgumentNullException(nameof(pinsInfo));
            }

            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            // After Break, no new work is scheduled.
            if (this.isBreak)
            {
                return Task.Factory.StartNew(() => false);
            }

            CancellationToken token;
            // Each call cancels the request before it and takes a fresh token, so only the newest
            // request can reach SaveToFile. The token is copied out under the lock because later
            // calls replace tokenSource.
            lock (this.locked)
            {
                if (this.tokenSource != null)
                {
                    this.tokenSource.Cancel();
                }

                this.tokenSource = new CancellationTokenSource();
                token = this.tokenSource.Token;
            }

            // Every failure ends as a false result; the task itself does not fault.
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // The wait lets a quick later call supersede this one before any work is done.
                    if (delay > 0)
                    {
                        try
                        {
                            TaskHelper.Delay(delay, token).Wait();
                        }
                        catch (AggregateException aex)
                        {
                            // Every inner exception is marked handled, so Handle does not rethrow.
                            // Cancellation is expected and not logged; other errors are logged.
                            // Either way nothing is built.
                            aex.Handle(ex =>
                            {
                                if (ex is OperationCanceledException)
                                {
                                    return true;
                                }

                                LogWriter.Error(ex);
                                return true;
                            });

                            return false;
                        }
                    }

                    return this.CreatePreviewComponent(pinsInfo, fileName, libReference, token);
                }
                catch (Exception e)
                {
                    LogWriter.Error(e);
                }

                return false;
            });
        }

        /// <summary>
        /// Gets unit system.
        /// </summary>
        /// <param name="server">Is the server.</param>
        /// <returns>Unit system.</returns>
        private static TUnitSystem GetUnitSystem(ISch_ServerInterface server)
        {
            var currentDocument = server.GetCurrentSchDocument();
            var schDocument = currentDocument as ISch_Lib;

            var unitSystem = default(TUnitSystem);
            if (schDocument != null)
            {
                unitSystem = ((ISch_Document)schDocument).GetState_UnitSystem();
            }

            return unitSystem;
        }

        /// <summary>
        /// Creates a preview component.
        /// </summary>
        /// <param name="pinsInfo">Is pins.</param>
        /// <param name="fileName">Is the filename.</param>
        /// <param name="libReference">Is the name of the component.</param>
        /// <param name="token">Is the object to cancel the task.</param>
        /// <returns>true, if the library was saved; otherwise - false.</returns>
        private bool CreatePreviewComponent(PinsInfo pinsInfo, string fileName, string libReference, CancellationToken token)
        {
            // Cancellation is checked between the costly steps, so a superseded request returns
            // false before writing the file. Once SaveToFile starts it is not interrupted.
            if (token.IsCancellationRequested)
            {
                return false;
            }

            var server = GlobalVars.SchServer;
            if (server == null)
            {
                return false;
            }

            // Falls back to the default unit system when the current document is not a schematic
            // library.
            var unitSystem = GetUnitSystem(server);

            var library = server.CreateSchLibrary();

            var factory = new SchFactory(server, unitSystem);

            var component = factory.CreateComponent();

            if (token.IsCancellationRequested)
            {
                return false;
            }

            library.AddSchComponent(component);

            if (token.IsCancellationRequested)
            {
                return false;
            }

            // Place can stop early on cancellation without reporting it; the check before saving
            // catches that case.
            this.Place(pinsInfo, server, component, factory, token);

            component.SetState_LibReference(libReference);
            library.SetState_Current_SchComponent(component);

            if (token.IsCancellationRequested)
            {
                return false;
            }

            library.SaveToFile(fileName);

            return true;
        }

        /// <summary>
        /// Adds pins.
        /// </summary>
        /// <param name="pinsInfo">Is the container of pins.</param>
        /// <param name="factory">Is the factory of objects.</param>
        /// <param name="calcEngine">Is the engine to calculate a positions.</param>
        /// <param name="component">Is the component.</param>
        /// <param name="token">Is the object to cancel the task.</param>
        private void AddPins(
            PinsInfo pinsInfo,
            SchFactory factory,
            CalcEngine calcEngine,
            ISch_Component component,
            CancellationToken token)
        {
            foreach (var pin in pinsInfo.Pins)
            {
                var schPin = factory.CreatePin(pin, calcEngine);
                // Pins belong to the component's current part and display mode, set in
                // SchFactory.CreateComponent.
                schPin.SetState_OwnerPartId(component.GetState_CurrentPartID());
                schPin.SetState_OwnerPartDisplayMode(component.GetState_DisplayMode());

                component.AddSchObject(schPin);

                // Checked after each add, so a cancelled run keeps the pins added so far.
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Places the component.
        /// </summary>
        /// <param name="pinsInfo">Is pins.</param>
        /// <param name="server">Is the interface server.</param>
        /// <param name="component">Is the component.</param>
        /// <param name="factory">Is the factory of objects.</param>
        /// <param name="token">Is the object to cancel the task.</param>
        private void Place(
            PinsInfo pinsInfo,
            ISch_ServerInterface server,
            ISch_Component component,
            SchFactory factory,
            CancellationToken token)
        {
            var documentPainterView = server.CreateDocumentPainter();
            if (documentPainterView == null)
            {
                // Without a painter nothing is placed, and unless cancelled the caller still saves
                // the empty component.
                return;
            }

            var calcEngine = new CalcEngine(pinsInfo, documentPainterView, factory);

            // The body rectangle is added before any pin.
            factory.AddOrUpdateRect(component, calcEngine);

            if (token.IsCancellationRequested)
            {
                return;
            }

            if (pinsInfo.Pins != null)
            {
                this.AddPins(pinsInfo, factory, calcEngine, component, token);
            }
        }

        /// <summary>
        /// Breaks off the operation.
        /// </summary>
        public void Break()
        {
            // This volatile flag is read without the lock by CreatePreviewComponentAsync. It is
            // set first, then the running request is cancelled.
            this.isBreak = true;

            lock (this.locked)
            {
                if (this.tokenSource != null)
                {
                    this.tokenSource.Cancel();
                }
            }
        }
    }
}
