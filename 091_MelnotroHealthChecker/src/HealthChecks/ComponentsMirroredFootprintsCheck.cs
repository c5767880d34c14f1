/*
 * Detects components whose footprint on the board is a mirror image of the footprint in their
 * source library, and can flip them back. A fresh MirroredFootprintsContext from
 * IDynamicContextGetter.Get is shared by all components checked on a board: GetViolationsCount
 * loads each library footprint once into its cache, compares the board component against the
 * unmirrored, horizontally mirrored and vertically mirrored copies, and queues a fix entry on a
 * mirrored match. Check returns a record carrying that context as a CommonFixer, and DoFix applies
 * the queued mirrors inside one clustered edit and then empties the queue. Both steps do nothing
 * when the mirrored-footprint option is not supported.
 */
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.Records;
using Melnotro.HealthChecker.HealthChecks.Common;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ComponentsMirroredFootprintsCheck : HealthCheckPrimitiveBase, IDynamicContextGetter
    {
        /// <summary>
        /// Which axis a flagged component has to be mirrored about during the fix; DoFix skips
        /// eNone entries.
        /// </summary>
        public enum TComponentMirrorMode : byte
        {
            eNone, eMirroredX, eMirroredY
        };

        /// <summary>
        /// Per footprint key, the library copy with rotation reset to 0 plus two copies of it
        /// mirrored horizontally and vertically, built once and reused for every component that
        /// shares that key.
        /// </summary>
        private class CacheComponents
        {
            public readonly IPCB_Component ComponentOrigin;
            public readonly IPCB_Component ComponentMirroredX;
            public readonly IPCB_Component ComponentMirroredY;

            public CacheComponents(IPCB_Component argComponentOrigin, IPCB_Component argComponentMirroredX,
                IPCB_Component argComponentMirroredY)
            {
                ComponentOrigin = argComponentOrigin;
                ComponentMirroredX = argComponentMirroredX;
                ComponentMirroredY = argComponentMirroredY;
            }
        }

        /// <summary>
        /// One pending repair: the board component and the mirror operation DoFix must apply to it.
        /// </summary>
        private class ComponentFixInfo
        {
            public readonly IPCB_Component Component;
            public readonly TComponentMirrorMode MirroredMode;

            public ComponentFixInfo(IPCB_Component argComponent, TComponentMirrorMode argMirroredMode)
            {
                Component = argComponent;
                MirroredMode = argMirroredMode;
            }
        }

        /// <summary>
        /// Shared state for one run over a board: the footprint cache keyed by library and pattern,
        /// and the list of components found mirrored, which DoFix consumes.
        /// </summary>
        private class MirroredFootprintsContext : CommonFixer
        {
            private readonly IPCB_Board2 board;
            public readonly Dictionary<string, CacheComponents> LibComponentMap = new Dictionary<string, CacheComponents>();
            public readonly List<ComponentFixInfo> ComponentFixInfos = new List<ComponentFixInfo>();

            public MirroredFootprintsContext(IPCB_Board2 argBoard, Action argFixerImpl) : base(argFixerImpl)
            {
                board = argBoard;
            }

            public void AddFixInfo(IPCB_Component argComponent, TComponentMirrorMode argMirroredMode)
            {
                ComponentFixInfo componentFixInfo = new ComponentFixInfo(argComponent, argMirroredMode);
                ComponentFixInfos.Add(componentFixInfo);
            }

            protected override void DoFix()
            {
                // With the option unsupported nothing is mirrored; GetViolationsCount then records
                // no fix info either.
                if (!PcbHelper.IsOptioncPCBComponentMirroredFootprintSupported())
                    return;

                // The Pre/PostProcess_Clustered pair brackets every edit of this pass, so the post
                // call comes only after all BeginModify/EndModify pairs.
                PCB.GlobalVars.PCBServer.PreProcess_Clustered();

                for (int i = 0; i < ComponentFixInfos.Count; i++)
                {
                    ComponentFixInfo componentInfo = ComponentFixInfos[i];
                    // Null entries and eNone entries are skipped; AddFixInfo never adds null, but
                    // the list is public.
                    if (componentInfo == null || componentInfo.MirroredMode == TComponentMirrorMode.eNone)
                        continue;

                    IPCB_Component component = componentInfo.Component;
                    // Each mirror is wrapped in BeginModify/EndModify and followed by a graphical
                    // invalidation so the view redraws the changed component. X mode mirrors
                    // horizontally about the component's own X location and Y mode vertically
                    // about its Y location, the same operations used to build the cached copies.
                    component.BeginModify();
                    if (componentInfo.MirroredMode == TComponentMirrorMode.eMirroredX)
                    {
                        component.Mirror(component.GetState_XLocation(), TMirrorOperation.eHMirror);
                    }
                    else if (componentInfo.MirroredMode == TComponentMirrorMode.eMirroredY)
                    {
                        component.Mirror(component.GetState_YLocation(), TMirrorOperation.eVMirror);
                    }
                    component.EndModify();
                    board.ViewManager_GraphicallyInvalidatePrimitive(component);
                }

                // Clearing the list makes a second DoFix a no-op until new violations are
                // recorded.
                ComponentFixInfos.Clear();

                PCB.GlobalVars.PCBServer.PostProcess_Clustered();
            }
        }

        public override THealthCheckId HealthCheckId()
        {
            return THealthCheckId.eHealthCheckCompMirroredFootprints;
        }

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.Components.MirroredFootprints";
        }

        /// <summary>
        /// Returns null for non-components and clean components; otherwise a record holding the
        /// context as its CommonFixer, so the record can reach the queued fixes.
        /// </summary>
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive,
            IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
                return null;

            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            if (violationsCount <= 0)
                return null;

            {
                return new HealthCheckPrimitiveRecordWithCommonFixerBase(HealthCheckId(), violationsCount,
                    argPrimitive as IPCB_Component, argContext as CommonFixer);
            }
        }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_Component;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive,
            IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            int violationsCount = 0;
            // Returns 0 early when the mirrored-footprint option is off, when the component has no
            // source library or pattern, or when the library copy cannot be loaded.
            if (!PcbHelper.IsOptioncPCBComponentMirroredFootprintSupported())
                return violationsCount;

            IPCB_Component currentComponent = argPrimitive as IPCB_Component;
            string libraryName = currentComponent.GetState_SourceFootprintLibrary();
            string pattern = currentComponent.GetState_Pattern();
            if (string.IsNullOrEmpty(libraryName) || string.IsNullOrEmpty(pattern))
                return violationsCount;
            
            // The context must be the one from IDynamicContextGetter.Get. The cache key joins
            // library and pattern, e.g. library "Lib" and pattern "P1" give "Lib:P1".
            MirroredFootprintsContext context = argContext as MirroredFootprintsContext;
            string mapKey = libraryName + ":" + pattern;
            CacheComponents cacheComponents;
            if (!context.LibComponentMap.TryGetValue(mapKey, out cacheComponents))
            {
                // Works on a replica so the board component itself is not changed; rotation 0
                // gives a fixed reference for the comparisons below.
                IPCB_Component component = currentComponent.Replicate() as IPCB_Component;
                component.SetState_Rotation(0d);
                // A failed load stores nothing, so the next component with the same key tries the
                // load again.
                if (component.LoadCompFromLibrary())
                {
                    //Load from library not contains Pad. We need replicate the library component.
                    IPCB_Component componentMirroredX = component.ReplicateWithChildren() as IPCB_Component;
                    IPCB_Component componentMirroredY = component.ReplicateWithChildren() as IPCB_Component;
                    componentMirroredX.Mirror(componentMirroredX.GetState_XLocation(),
                        TMirrorOperation.eHMirror);
                    componentMirroredY.Mirror(componentMirroredY.GetState_YLocation(),
                        TMirrorOperation.eVMirror);
                    cacheComponents = new CacheComponents(component, componentMirroredX, componentMirroredY);
                    context.LibComponentMap.Add(mapKey, cacheComponents);
                }
                else
                {
                    return violationsCount;
                }
            }
            // Packages are compared by pattern with rotation reset, so the component's own
            // rotation does not decide a match.
            TPackageCompareOptionSet opts = default(TPackageCompareOptionSet);
            opts.Set(TPackageCompareOption.ePCOs_PcbPattern);
            opts.Set(TPackageCompareOption.ePCOs_ResetRotation);
            // Rotations strictly between 90 and 270 degrees test the horizontal mirror first and
            // others the vertical mirror first; e.g. 180 takes this branch, while 0, 90 or 270
            // take the else branch. A match with a mirrored copy counts only if the component does
            // not also match the unmirrored copy, so a footprint that is symmetric under that
            // mirror is not flagged, and at most one violation and one fix entry result.
            if (currentComponent.GetState_Rotation() > 90d && currentComponent.GetState_Rotation() < 270d)
            {
                //This bit need to accord with the render logic. when say flipping bottom is mirror status, when not flipping is non-mirror status.
                if (currentComponent.IsPackageEqualEx(cacheComponents.ComponentMirroredX, opts))
                {
                    if (!currentComponent.IsPackageEqualEx(cacheComponents.ComponentOrigin, opts))
                    {
                        violationsCount = 1;
                        context.AddFixInfo(currentComponent, TComponentMirrorMode.eMirroredX);
                    }
                }
                else if (currentComponent.IsPackageEqualEx(cacheComponents.ComponentMirroredY, opts))
                {
                    if (!currentComponent.IsPackageEqualEx(cacheComponents.ComponentOrigin, opts))
                    {
                        violationsCount = 1;
                        context.AddFixInfo(currentComponent, TComponentMirrorMode.eMirroredY);
                    }
                }
            }
            else
            {
                //This bit need to accord with the render logic. when say flipping bottom is mirror status, when not flipping is non-mirror status.
                if (currentComponent.IsPackageEqualEx(cacheComponents.ComponentMirroredY, opts))
                {
                    if (!currentComponent.IsPackageEqualEx(cacheComponents.ComponentOrigin, opts))
                    {
                        violationsCount = 1;
                        context.AddFixInfo(currentComponent, TComponentMirrorMode.eMirroredY);
                    }
                }
                else if (currentComponent.IsPackageEqualEx(cacheComponents.ComponentMirroredX, opts))
                {
                    if (!currentComponent.IsPackageEqualEx(cacheComponents.ComponentOrigin, opts))
                    {
                        violationsCount = 1;
                        context.AddFixInfo(currentComponent, TComponentMirrorMode.eMirroredX);
                    }
                }
            }

            return violationsCount;
        }

        /// <summary>
        /// Each run gets a fresh context with an empty cache and fix list; the Action passed is
        /// empty because the repair is done by the DoFix override.
        /// </summary>
        IHealthCheckCommonContext IDynamicContextGetter.Get(IPCB_Board2 argBoard)
        {
            if (argBoard == null)
                throw new ArgumentNullException("argBoard");

            return new MirroredFootprintsContext(argBoard, () => { });
        }
    }
}
