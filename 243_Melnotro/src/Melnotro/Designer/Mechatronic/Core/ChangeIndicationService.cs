/*
 * Drives the animated preview of a batch of design changes on the board. ShowChangesPreview
 * disposes the previous items, stores the context and has the board indication service build items
 * for each change between BeginCreateIndicationItems and EndCreateIndicationItems. It then starts
 * a 100 ms Windows Forms timer and enters preview mode. Each tick advances a shared progress value
 * by real elapsed time and passes it to every item until all report done. The creation helpers
 * read the stored context, and clearing resets both the context and the items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using LinearAlgebra.Matricies;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.Mechatronic.Core
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class needs to know the entire model")]
    [Export(typeof(IChangeIndicationService))]
    internal class ChangeIndicationService : IChangeIndicationService
    {
        /// <summary>
        /// Items of the preview being shown; disposed and emptied whenever a new preview starts or
        /// previews are cancelled.
        /// </summary>
        private readonly List<IChangeIndicationItem> indicationItems = new List<IChangeIndicationItem>();

        private IndicationContext currentDataContext;

        /// <summary>
        /// Created on the first preview and reused afterwards; as a Windows Forms timer its ticks
        /// run on the UI thread.
        /// </summary>
        private Timer indicationBlinkTimer;

        /// <summary>
        /// Measures the time between ticks so progress follows wall-clock time, not the nominal
        /// interval.
        /// </summary>
        private System.Diagnostics.Stopwatch lastIndicationUpdateFrameStopwatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Starts at 0 for each preview and grows past 1 while any item is still unfinished.
        /// </summary>
        private double animationParameter;

        [Import]
        private IBoardIndicationService boardIndicationService;

        [Import]
        private IServerSettingsService serverSettingsService;

        [Import]
        private IErrorHandlingService errorHandlingService;

        [Import]
        private IServerConnectionService serverConnectionService;

        #region Public methods

        public void ShowChangesPreview(IndicationContext dataContext, IEnumerable<DesignChangeItem> changes)
        {
            if (this.indicationBlinkTimer != null)
            {
                this.indicationBlinkTimer.Stop();
            }

            this.ClearCurrentIndicationContext();

            // Must be set before items are built, because the creation helpers read
            // currentDataContext rather than the parameter.
            this.currentDataContext = dataContext;
            var serverSettingsCache = new ServerSettingsLazyCache(this.serverSettingsService, this.serverConnectionService, this.errorHandlingService, false);
            {
                try
                {
                    this.boardIndicationService.BeginCreateIndicationItems(dataContext);

                    // AddRange fully enumerates the lazy SelectMany inside the try, so every item
                    // is created before EndCreateIndicationItems runs; null items are dropped.
                    this.indicationItems.AddRange(
                        changes.SelectMany(c => this.CreateIndicationItem(c, serverSettingsCache))
                            .Where(i => i != null));
                }
                finally
                {
                    this.boardIndicationService.EndCreateIndicationItems(dataContext);
                }
            }

            if (this.indicationBlinkTimer == null)
            {
                this.InitializeIndicationUpdateTimer();
            }

            this.animationParameter = 0;
            // Reset zeroes and stops the stopwatch, so the first tick adds 0, and only the Restart
            // in that tick starts timing.
            this.lastIndicationUpdateFrameStopwatch.Reset();
            this.indicationBlinkTimer.Start();

            // Preview mode is left only through EndPreviewMode; neither cancelling nor the timer
            // finishing ends it.
            this.boardIndicationService.BeginPreviewMode(dataContext);
        }

        /// <summary>
        /// Disposes items and drops the context but leaves the timer running; the next tick sees an
        /// empty list, keeps finish true and stops the timer.
        /// </summary>
        public void CancelAllChangePreviews()
        {
            this.ClearCurrentIndicationContext();
        }

        public void EndPreviewMode(IndicationContext context)
        {
            this.boardIndicationService.EndPreviewMode(context);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks how a change becomes items: MBA pin changes and deletions give one item each,
        /// possibly null, and other changes may give none or several.
        /// </summary>
        private IEnumerable<IChangeIndicationItem> CreateIndicationItem(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
        {
            if (changeItem.ObjectType == DataChangeObjectType.MbaPinReplacement || changeItem.ObjectType == DataChangeObjectType.MbaPinCouple)
            {
                yield return this.CreateIndicationItemsForMbaChange(this.currentDataContext, changeItem, serverSettingsCache);
            }
            else if (changeItem.ChangeType == DataChangeType.DeleteObject)
            {
                yield return this.boardIndicationService.CreateIndicationItemForObject(this.currentDataContext, null, changeItem, serverSettingsCache);
            }
            else
            {
                foreach (var item in this.CreateIndicationItemsForChange(this.currentDataContext, changeItem, serverSettingsCache))
                {
                    yield return item;
                }
            }
        }

        private void ClearCurrentIndicationContext()
        {
            foreach (var indicationItem in this.indicationItems.ToList())
            {
                indicationItem.Dispose();
            }

            this.indicationItems.Clear();
            this.currentDataContext = null;
        }

        private void InitializeIndicationUpdateTimer()
        {
            this.indicationBlinkTimer = new Timer();
            // Ticks every 100 ms; progress still comes from the stopwatch, so late ticks do not
            // slow the animation.
            this.indicationBlinkTimer.Interval = 100;
            this.indicationBlinkTimer.Tick += this.IndicationBlinkTimer_Tick;
        }

        private void IndicationBlinkTimer_Tick(object sender, EventArgs e)
        {
            // The time since the last tick, in milliseconds / 2000: 100 ms adds 0.05, so the
            // animation takes about 2 seconds.
            this.animationParameter += this.lastIndicationUpdateFrameStopwatch.Elapsed.TotalMilliseconds / 2000.0;
            try
            {
                var finish = true;
                foreach (var indicationItem in this.indicationItems)
                {
                    // Every item gets the same progress each tick; the timer stops only when all
                    // of them return true in the same tick.
                    if (!indicationItem.Update(this.animationParameter))
                    {
                        finish = false;
                    }
                }

                // If an Update throws, this is skipped and the next tick counts time from the last
                // successful restart.
                this.lastIndicationUpdateFrameStopwatch.Restart();

                if (finish)
                {
                    this.indicationBlinkTimer.Stop();
                }
            }
            catch
            {
            }
        }

        private IChangeIndicationItem CreateIndicationItemsForMbaChange(IndicationContext dataContext,
                                                              DesignChangeItem change, ServerSettingsLazyCache serverSettingsCache)
        {
            return this.boardIndicationService.CreateIndicationItem(dataContext, change);
        }

        /// <summary>
        /// Resolves the board objects a change refers to and builds one item per object found;
        /// returns an empty list when the context holds no IDesignData.
        /// </summary>
        private IEnumerable<IChangeIndicationItem> CreateIndicationItemsForChange(IndicationContext dataContext,
                                                        DesignChangeItem change, ServerSettingsLazyCache serverSettingsCache)
        {            
            var result = new List<IChangeIndicationItem>();

            if (!(dataContext.CurrentDesignData is IDesignData dataModel))
            {
                return result;
            }

            if (change.ChangeType == DataChangeType.MoveObjects)
            {
                dataModel = dataContext.CurrentDesignData as IDesignData;
            }

            List<string> designators = new List<string>();

            // Board, MBA net and designator-less changes name their components in
            // AssociatedComponentDesignator, split on ';' and spaces: "R1; R2" gives R1 and R2.
            if (change.ObjectDesignator == null || change.ObjectType == DataChangeObjectType.Board || change.ObjectType == DataChangeObjectType.MbaNet)
            {
                if (!string.IsNullOrEmpty(change.AssociatedComponentDesignator))
                {
                    designators.AddRange(change.AssociatedComponentDesignator.Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            else if (string.IsNullOrEmpty(change.UniqueID))
            {
                // Used only when UniqueID is empty; a non-empty UniqueID takes its place below.
                designators.Add(change.ObjectDesignator);
            }
            else
            {
                designators.Add(change.UniqueID);
            }

            foreach (var designator in designators)
            {
                // Looked up in the current model first, falling back to the object carried by the
                // change; a designator matching neither is skipped.
                var boardObject = dataModel.GetBoardObjectByDesignator(designator);
                if (boardObject == null)
                {
                    boardObject = change.BoardObject;
                }

                if (boardObject != null)
                {
                    // When the change asks for a source preview and the object is a component with
                    // a source component, the item is built for that source instead.
                    var indicationItem = (change.ShowSourcePreview && ((boardObject as BoardComponent)?.SourceComponent != null))
                        ? this.boardIndicationService.CreateIndicationItemForObject(dataContext, (boardObject as BoardComponent)?.SourceComponent, change, serverSettingsCache)
                        : this.boardIndicationService.CreateIndicationItemForObject(dataContext, boardObject, change, serverSettingsCache);

                    if (indicationItem != null)
                    {
                        result.Add(indicationItem);
                    }
                }
            }

            // An annotation naming no designators is shown on the change's own board object, which
            // may be null.
            if (!designators.Any() && change.ChangeType == DataChangeType.Annotate)
            {
                var indicationItem = this.boardIndicationService.CreateIndicationItemForObject(dataContext, change.BoardObject, change, serverSettingsCache);
                if (indicationItem != null)
                {
                    result.Add(indicationItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Blends two 4x4 matrices: entries with both indices below 3 switch from m0 to m1 at t
        /// 0.5, the other entries with an index of 3 blend linearly, and [3,3] comes from m0;
        /// m0[0,3] 0, m1[0,3] 10 and t 0.25 give 2.5.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "_Reviewed. This method requires a lot of types involved.")]
        private DoubleMatrix LerpMatrix(DoubleMatrix m0, DoubleMatrix m1, double t)
        {
            var tInv = 1 - t;
            return new DoubleMatrix(4)
                       {
                           [0, 0] = t < 0.5 ? m0[0, 0] : m1[0, 0],[1, 0] = t < 0.5 ? m0[1, 0]: m1[1, 0],[2, 0] = t < 0.5 ? m0[2, 0]: m1[2, 0],[3, 0] = m0[3, 0] * tInv + m1[3, 0] * t,
                           [0, 1] = t < 0.5 ? m0[0, 1]: m1[0, 1],[1, 1] = t < 0.5 ? m0[1, 1]: m1[1, 1],[2, 1] = t < 0.5 ? m0[2, 1]: m1[2, 1],[3, 1] = m0[3, 1] * tInv + m1[3, 1] * t,
                           [0, 2] = t < 0.5 ? m0[0, 2]: m1[0, 2],[1, 2] = t < 0.5 ? m0[1, 2]: m1[1, 2],[2, 2] = t < 0.5 ? m0[2, 2]: m1[2, 2],[3, 2] = m0[3, 2] * tInv + m1[3, 2] * t,
                           [0, 3] = m0[0, 3] * tInv + m1[0, 3] * t, [1, 3] = m0[1, 3] * tInv + m1[1, 3] * t, [2, 3] = m0[2, 3] * tInv + m1[2, 3] * t, [3, 3] = m0[3, 3]
                       };
        }
        #endregion
    }
}
