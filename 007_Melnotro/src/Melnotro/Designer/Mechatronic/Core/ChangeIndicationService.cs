/*
 * Drives the change preview by turning each DesignChangeItem into IChangeIndicationItem objects
 * and animating them on a WinForms timer. ShowChangesPreview and ShowMelmedexChangesPreview
 * dispose the previous items, store the new IndicationContext and build the new items through the
 * board or multiboard indication services. They then reset the animation clock, start the timer
 * and put the board service into preview mode. Each tick advances a shared animation parameter by
 * the elapsed time and calls Update on every item until all report finished. TransformController
 * and Free3DBodyController interpolate between a start and a finish transform, and
 * IndicationMaterial holds the transparency, scale and color of an indication.
 */
using Melnotro.Designer.Mechatronic.API.Contracts;
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.ChangeIndication.Animation;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Helpers;
using Melnotro.Designer.Mechatronic.Contracts.KPI;
using Melnotro.Designer.Mechatronic.Contracts.Models;
using Melnotro.Designer.Mechatronic.Contracts.Output.SignatureVerificationResult;
using Melnotro.Designer.Mechatronic.Contracts.Settings;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Core.Common;
using Melnotro.Designer.Mechatronic.Core.Settings;
using LinearAlgebra.Matricies;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Core
{
    /// <summary>
    /// Exported through MEF as IChangeIndicationService; the [Import] fields below are filled in by
    /// composition after construction, so they stay null if the class is created directly.
    /// </summary>
    [Export(typeof(IChangeIndicationService))]
    class ChangeIndicationService : IChangeIndicationService
    {
        /// <summary>
        /// Set before any items are built, because CreateIndicationItem and its helpers read it
        /// while AddRange enumerates the lazy query; ClearCurrentIndicationContext sets it back to
        /// null.
        /// </summary>
        private IndicationContext currentDataContext;

        /// <summary>
        /// Items are owned here: each is disposed when a new preview starts or when previews are
        /// cancelled.
        /// </summary>
        private List<IChangeIndicationItem> indicationItems = new List<IChangeIndicationItem>();
        /// <summary>
        /// Created on the first preview and reused afterwards; as a WinForms timer it raises Tick
        /// on the UI thread's message loop.
        /// </summary>
        System.Windows.Forms.Timer indicationBlinkTimer = null;
        private Stopwatch lastIndicationUpdateFrameStopwatch = new Stopwatch();
        /// <summary>
        /// Progress value passed to every item's Update; it grows by 1 for every 2000 ms measured
        /// between ticks.
        /// </summary>
        private double animationParameter;

        #region Dependencies

        [Import]
        IBoardIndicationService boardIndicationService;

        [Import]
        private IComponentCompositionService compositionService;

        [Import]
        IServerSettingsService serverSettingsService;

        [Import]
        private IErrorHandlingService errorHandlingService;

        [Import]
        private IServerConnectionService serverConnectionService;

        #endregion

        /// <summary>
        /// Prepare change preview.
        /// </summary>
        public void ShowChangesPreview(IndicationContext dataContext, IEnumerable<DesignChangeItem> changes)
        {
            // Stopping first means no tick runs against the old items once they are disposed, and
            // the timer stays stopped if building the new items throws.
            if (this.indicationBlinkTimer != null)
            {
                this.indicationBlinkTimer.Stop();
            }
            this.ClearCurrentIndicationContext();
            this.currentDataContext = dataContext;

            // One cache is built per preview and shared by the item creation for every change.
            ServerSettingsLazyCache serverSettingsCache =
                new ServerSettingsLazyCache(serverSettingsService, serverConnectionService, errorHandlingService, false);

            // The query is lazy and AddRange enumerates it, so items are created only after
            // currentDataContext is set; null items, such as when no multiboard service resolves,
            // are dropped.
            var items = changes.SelectMany(c => CreateIndicationItem(c, serverSettingsCache)).Where(i => i != null);
            this.indicationItems.AddRange(items);

            if (this.indicationBlinkTimer == null)
            {
                this.InitializeIndicationUpdateTimer();
            }

            // Reset zeroes and stops the stopwatch, so the first tick adds 0 to the parameter;
            // Restart in the tick handler then starts the timing.
            this.animationParameter = 0;
            this.lastIndicationUpdateFrameStopwatch.Reset();
            this.indicationBlinkTimer.Start();

            // Preview mode is not ended here or on cancel; EndPreviewMode must be called
            // separately.
            this.boardIndicationService.BeginPreviewMode(dataContext);
        }

         /// <summary>
         /// Same sequence as ShowChangesPreview, but each change goes only through
         /// CreateMelmedexIndicationItem, which does not use currentDataContext.
         /// </summary>
         public void ShowMelmedexChangesPreview(IndicationContext dataContext, IEnumerable<DesignChangeItem> changes)
        {
            if (this.indicationBlinkTimer != null)
            {
                this.indicationBlinkTimer.Stop();
            }
            this.ClearCurrentIndicationContext();
            this.currentDataContext = dataContext;

            ServerSettingsLazyCache serverSettingsCache =
                new ServerSettingsLazyCache(serverSettingsService, serverConnectionService, errorHandlingService, false);

            // The Melmedex path can produce null items; they are filtered out here, as on the
            // regular path.
            var items = changes.SelectMany(c => CreateMelmedexIndicationItem(c, serverSettingsCache)).Where(i => i != null);
            this.indicationItems.AddRange(items);

            if (this.indicationBlinkTimer == null)
            {
                this.InitializeIndicationUpdateTimer();
            }

            this.animationParameter = 0;
            this.lastIndicationUpdateFrameStopwatch.Reset();
            this.indicationBlinkTimer.Start();

            this.boardIndicationService.BeginPreviewMode(dataContext);
        }

        /// <summary>
        /// Reverts all changes and cancels all previews.
        /// </summary>
        public void CancelAllChangePreviews()
        {
            // Only disposes the items and clears the context; the timer keeps running until its
            // next tick sees an empty list, counts that as all finished and stops, and board
            // preview mode is left active.
            this.ClearCurrentIndicationContext();
        }
        /// <summary>
        /// Delegates only; the items and the timer are left untouched.
        /// </summary>
        public void EndPreviewMode(IndicationContext context)
        {
            this.boardIndicationService.EndPreviewMode(context);
        }

        /// <summary>
        /// Routes each change: multiboard and Mb connection changes yield exactly one item from the
        /// multiboard service, possibly null; deletions yield one item from the board service with
        /// no board object; all others can yield zero or more items.
        /// </summary>
        IEnumerable<IChangeIndicationItem> CreateIndicationItem(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
        {
            if (changeItem.ObjectType == DataChangeObjectType.Multiboard || changeItem.ObjectType == DataChangeObjectType.MbConnection)
            {
                yield return this.CreateIndicationItemsForMbaChange(this.currentDataContext, changeItem);
            }
            else if (changeItem.ChangeType == DataChangeType.Delete)
            {
                yield return this.boardIndicationService.CreateIndicationItemForObject(this.currentDataContext, null, changeItem, serverSettingsCache);
            }
            else
            {
                foreach (IChangeIndicationItem item in this.CreateIndicationItemsForChange(this.currentDataContext, changeItem, serverSettingsCache))
                {
                    yield return item;
                }
            }
        }


        /// <summary>
        /// Thin iterator that yields whatever the Melmedex helper produces, without any routing by
        /// object or change type.
        /// </summary>
        IEnumerable<IChangeIndicationItem> CreateMelmedexIndicationItem(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
        {
                foreach (IChangeIndicationItem item in this.CreateMelmedexIndicationItemsForChange(changeItem, serverSettingsCache))
                {
                    yield return item;
                }
        }

        /// <summary>
        /// Disposes each item before the list is cleared so none is dropped undisposed; with an
        /// empty list it only resets the context.
        /// </summary>
        private void ClearCurrentIndicationContext()
        {
            foreach (IChangeIndicationItem item in this.indicationItems)
            {
                item.Dispose();
            }
            this.indicationItems.Clear();
            this.currentDataContext = null;
        }

        private void InitializeIndicationUpdateTimer()
        {
            this.indicationBlinkTimer = new System.Windows.Forms.Timer();
            // At 100 ms each tick advances the parameter by about 0.05.
            this.indicationBlinkTimer.Interval = 100;
            this.indicationBlinkTimer.Tick += IndicationBlinkTimer_Tick;
        }

        private void IndicationBlinkTimer_Tick(object sender, EventArgs e)
        {
            // Example: 100 ms since the last restart adds 0.05, so the parameter reaches 1.0 after
            // about 2 s of ticking.
            this.animationParameter += (this.lastIndicationUpdateFrameStopwatch.Elapsed.TotalMilliseconds / 2000.0);
            try
            {
                // An empty item list leaves this true, so the timer stops on the first tick.
                bool allItemsFinished = true;

                foreach (IChangeIndicationItem item in this.indicationItems)
                {
                    // Items that already finished are still updated on every tick, since the loop
                    // does not skip them.
                    bool itemIsFinished = item.Update(this.animationParameter);
                    if (!itemIsFinished)
                    {
                        allItemsFinished = false;
                    }
                }
                // Restarted after the loop so the next tick measures from here; if an Update
                // throws, the catch swallows it, this Restart is skipped, and the next tick's
                // elapsed time also includes this tick.
                this.lastIndicationUpdateFrameStopwatch.Restart();

                if (allItemsFinished)
                {
                    this.indicationBlinkTimer.Stop();
                }
            }
            catch
            {
            }
        }

        IChangeIndicationItem CreateIndicationItemsForMbaChange(IndicationContext dataContext, DesignChangeItem change)
        {
            // Resolved at call time; when no multiboard service is composed the result is null,
            // which the caller's filter drops.
            IMultiboardIndicationService mbIndicationService = compositionService.TryResolve<IMultiboardIndicationService>();
            if (mbIndicationService != null)
            {
                return mbIndicationService.CreateIndicationItem(dataContext, change);
            }

            return null;
        }

        /// <summary>
        /// Works out which board objects a change refers to, creates one item per object found, and
        /// collects the non-null ones eagerly into a list.
        /// </summary>
        IEnumerable<IChangeIndicationItem> CreateIndicationItemsForChange(IndicationContext dataContext, DesignChangeItem change, ServerSettingsLazyCache serverSettingsCache)
        {
            List<IChangeIndicationItem> result = new List<IChangeIndicationItem>();

            IDesignData designData = dataContext.CurrentDesignData as IDesignData;
            if (change.ChangeType == DataChangeType.CreateMulti)
            {
                designData = dataContext.CurrentDesignData as IDesignData;
            }

            List<string> boardObjectDesignatorToIndicateList = new List<string>();
            // Nets, pads and changes without a designator are shown through their associated
            // components: "R1; C2" splits on ';' and ' ' with empties removed into R1 and C2, and
            // a null or empty value gives no keys.
            if (change.ObjectDesignator == null || change.ObjectType == DataChangeObjectType.Net || change.ObjectType == DataChangeObjectType.Pad)
            {
                if (!string.IsNullOrEmpty(change.AssociatedComponentDesignator))
                {
                    boardObjectDesignatorToIndicateList.AddRange(change.AssociatedComponentDesignator.Split(new char[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            else if (string.IsNullOrEmpty(change.UniqueID)) 
            {
                boardObjectDesignatorToIndicateList.Add(change.ObjectDesignator);
            }
            else 
            {
                // A non-empty UniqueID is used as the lookup key instead of ObjectDesignator.
                boardObjectDesignatorToIndicateList.Add(change.UniqueID);
            }

            foreach (string boardObjectDesignatorToIndicate in boardObjectDesignatorToIndicateList)
            {
                BoardObject boardObject = designData.GetBoardObjectByDesignator(boardObjectDesignatorToIndicate, null);

                // When the design data has no match for the key, the object carried on the change
                // is used instead.
                if (boardObject == null)
                {
                    boardObject = change.BoardObject;
                }
                
                if (boardObject != null)
                {
                    IChangeIndicationItem ret;
                    // With ShowSourcePreview set and a BoardComponent that has a SourceComponent,
                    // the source component is indicated rather than the board object.
                    if (change.ShowSourcePreview && (boardObject as BoardComponent)?.SourceComponent != null)
                    {
                        ret = boardIndicationService.CreateIndicationItemForObject(dataContext, (boardObject as BoardComponent)?.SourceComponent, change, serverSettingsCache);
                    }
                    else
                    {
                        ret = boardIndicationService.CreateIndicationItemForObject(dataContext, boardObject, change, serverSettingsCache);
                    }

                    IChangeIndicationItem indicationItem = ret;
                    if (indicationItem != null)
                    {
                        result.Add(indicationItem);
                    }
                }
            }

            // An Edit change that produced no keys at all still gets one item built from
            // change.BoardObject; keys whose lookups all failed do not reach this branch.
            if (!boardObjectDesignatorToIndicateList.Any() && change.ChangeType == DataChangeType.Edit)
            {
                IChangeIndicationItem indicationItem = boardIndicationService.CreateIndicationItemForObject(dataContext, change.BoardObject, change, serverSettingsCache);
                if (indicationItem != null)
                {
                    result.Add(indicationItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Always returns a one-element list holding whatever the service returns, null included;
        /// ShowMelmedexChangesPreview filters the nulls.
        /// </summary>
        IEnumerable<IChangeIndicationItem> CreateMelmedexIndicationItemsForChange(DesignChangeItem change, ServerSettingsLazyCache serverSettingsCache)
        {
            List<IChangeIndicationItem> result = new List<IChangeIndicationItem>();

            IChangeIndicationItem indicationItem = boardIndicationService.CreateMelmedexIndicationItemForObject(change, serverSettingsCache);
            result.Add(indicationItem);

            return result;
        }

        /// <summary>
        /// Blends two 4x4 matrices at t. The nine entries in rows 0-2 of columns 0-2 snap from m0
        /// to m1 at t = 0.5 rather than blending. Row 3 of columns 0-2 (the translation) and rows
        /// 0-2 of column 3 blend linearly; for example, 0 and 8 at t = 0.25 give 2. Entry [3,3]
        /// always comes from m0.
        /// </summary>
        private DoubleMatrix LerpMatrix(DoubleMatrix m0, DoubleMatrix m1, double t)
        {
            double tt = 1.0 - t;
            DoubleMatrix result = new DoubleMatrix(4);

            result[0, 0] = (t < 0.5) ? m0[0, 0] : m1[0, 0];
            result[1, 0] = (t < 0.5) ? m0[1, 0] : m1[1, 0];
            result[2, 0] = (t < 0.5) ? m0[2, 0] : m1[2, 0];
            result[3, 0] = m0[3, 0] * tt + m1[3, 0] * t;
            result[0, 1] = (t < 0.5) ? m0[0, 1] : m1[0, 1];
            result[1, 1] = (t < 0.5) ? m0[1, 1] : m1[1, 1];
            result[2, 1] = (t < 0.5) ? m0[2, 1] : m1[2, 1];
            result[3, 1] = m0[3, 1] * tt + m1[3, 1] * t;
            result[0, 2] = (t < 0.5) ? m0[0, 2] : m1[0, 2];
            result[1, 2] = (t < 0.5) ? m0[1, 2] : m1[1, 2];
            result[2, 2] = (t < 0.5) ? m0[2, 2] : m1[2, 2];
            result[3, 2] = m0[3, 2] * tt + m1[3, 2] * t;
            result[0, 3] = m0[0, 3] * tt + m1[0, 3] * t;
            result[1, 3] = m0[1, 3] * tt + m1[1, 3] * t;
            result[2, 3] = m0[2, 3] * tt + m1[2, 3] * t;
            result[3, 3] = m0[3, 3];

            return result;
        }
    }

    /// <summary>
    /// Interpolates a BodyTransformation between the start and finish passed to the base
    /// controller.
    /// </summary>
    public class Free3DBodyController : IndicationController<BodyTransformation>
    {
        public Free3DBodyController(BodyTransformation start, BodyTransformation finish)
            : base(start, finish)
        {
        }

        /// <summary>
        /// Translations are cast to int, truncating toward zero: 0 to 5 at t = 0.5 gives 2.5, then
        /// 2, and -2.5 gives -2; rotations and scales stay double.
        /// </summary>
        protected override BodyTransformation Interpolate(double t)
        {
            double tt = 1.0 - t;
            return new BodyTransformation((int)(this.Start.TranslationX * tt + this.Finish.TranslationX * t),
                (int)(this.Start.TranslationY * tt + this.Finish.TranslationY * t),
                (int)(this.Start.TranslationZ * tt + this.Finish.TranslationZ * t),
                this.Start.RotationX * tt + this.Finish.RotationX * t,
                this.Start.RotationY * tt + this.Finish.RotationY * t,
                this.Start.RotationZ * tt + this.Finish.RotationZ * t,
                this.Start.ScaleX * tt + this.Finish.ScaleX * t,
                this.Start.ScaleY * tt + this.Finish.ScaleY * t,
                this.Start.ScaleZ * tt + this.Finish.ScaleZ * t);
        }

     
    }

    /// <summary>
    /// Plain property bag; no range is enforced on transparency, scale or color.
    /// </summary>
    public class IndicationMaterial
    {
        public const uint IndicationColor = 0xff00ff;
        public const uint RemovalIndicationColor = 0xff44ff;

        public double Transparency
        {
            get;
            set;
        }
        public double Scale
        {
            get;
            set;
        }

        public uint Color
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Interpolates between two 4x4 matrices; parameters at or below 0 return the start and at or
    /// above 1 return the finish.
    /// </summary>
    public class TransformController
    {
        public TransformController(DoubleMatrix start, DoubleMatrix finish)
        {
            // Checked here so the fixed indices 0 to 3 used by Interpolate are always in range.
            if (start.ColumnCount != 4 ||
                start.RowCount != 4 ||
                finish.ColumnCount != 4 ||
                finish.RowCount != 4)
            {
                throw new ArgumentException("Only 4x4 matrices used in transform controller");
            }
            // Stored as given; GetTransform returns these same instances at the endpoints.
            this.m0 = start;
            this.m1 = finish;
        }

        public System.Windows.Media.Media3D.Point3D GetTranslation(double parameter, out bool final)
        {
            // final is true at or beyond 1, so callers can tell when the animation has reached its
            // end.
            final = parameter >= 1.0;
            System.Windows.Media.Media3D.Point3D p0 = new System.Windows.Media.Media3D.Point3D(m0[3, 0], m0[3, 1], m0[3, 2]);
            System.Windows.Media.Media3D.Point3D p1 = new System.Windows.Media.Media3D.Point3D(m1[3, 0], m1[3, 1], m1[3, 2]);

            // Computed before the range checks, so it runs even when an endpoint is returned.
            DoubleMatrix m = Interpolate(parameter);

            System.Windows.Media.Media3D.Point3D p = new System.Windows.Media.Media3D.Point3D(m[3, 0], m[3, 1], m[3, 2]);

            // Clamps to the endpoints; inside the range, m0[3,0] = 0 and m1[3,0] = 10 at parameter
            // 0.3 give x = 3.
            if (parameter <= 0.0)
            {
                return p0;
            }

            if (parameter >= 1.0)
            {
                return p1;
            }

            return p;
        }

        public DoubleMatrix GetTransform(double parameter, out bool final)
        {
            final = parameter >= 1.0;

            // The endpoints are returned as the stored instances, so changing the returned matrix
            // changes the controller's own start or finish.
            if (parameter <= 0.0)
            {
                return this.m0;
            }

            if (parameter >= 1.0)
            {
                return this.m1;
            }

            return Interpolate(parameter);

        }

        DoubleMatrix m0, m1;

        /// <summary>
        /// Rows 0-2 of columns 0-2 snap at t = 0.5, row 3 of columns 0-2 and rows 0-2 of column 3
        /// blend linearly, and [3,3] comes from m0.
        /// </summary>
        DoubleMatrix Interpolate(double t)
        {
            double tt = 1.0 - t;
            DoubleMatrix result = new DoubleMatrix(4);

            // The upper-left 3x3 block snaps: at t = 0.49 these entries come from m0, and at t =
            // 0.5 from m1.
            result[0, 0] = (t < 0.5) ? m0[0, 0] : m1[0, 0];
            result[1, 0] = (t < 0.5) ? m0[1, 0] : m1[1, 0];
            result[2, 0] = (t < 0.5) ? m0[2, 0] : m1[2, 0];
            result[3, 0] = m0[3, 0] * tt + m1[3, 0] * t;
            result[0, 1] = (t < 0.5) ? m0[0, 1] : m1[0, 1];
            result[1, 1] = (t < 0.5) ? m0[1, 1] : m1[1, 1];
            result[2, 1] = (t < 0.5) ? m0[2, 1] : m1[2, 1];
            result[3, 1] = m0[3, 1] * tt + m1[3, 1] * t;
            result[0, 2] = (t < 0.5) ? m0[0, 2] : m1[0, 2];
            result[1, 2] = (t < 0.5) ? m0[1, 2] : m1[1, 2];
            result[2, 2] = (t < 0.5) ? m0[2, 2] : m1[2, 2];
            result[3, 2] = m0[3, 2] * tt + m1[3, 2] * t;
            result[0, 3] = m0[0, 3] * tt + m1[0, 3] * t;
            result[1, 3] = m0[1, 3] * tt + m1[1, 3] * t;
            result[2, 3] = m0[2, 3] * tt + m1[2, 3] * t;
            result[3, 3] = m0[3, 3];

            return result;
        }
    }
}
