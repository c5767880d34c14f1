/*
 * Edits the drill spans, impedance profiles and transmission lines held in the stackup model.
 * Drill spans live in each stack's ordered keyed collection and are reached through
 * StackupImpl.Stacks by stack id. Impedance profiles and transmission lines live at stackup level,
 * and a transmission line's id combines a profile, a layer and a stack. Most setters wrap one
 * property assignment in a lambda and hand it to a lookup helper, which throws ArgumentException
 * when the stack, span or profile is missing. Inserting a profile calls
 * InsertDefaultTransmissionLine for every layer of every stack, and deleting a profile removes its
 * lines. Simbeor export clears the advanced calculator, adds one configuration per transmission
 * line of the profile, then saves the solution.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AutoMapper;

using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.ImpedanceCalculator;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

public partial class StackupDataModel
{
    #region Drill Spans

    /// <summary>
    /// Validates the stack and the optional id, then computes the insert position and maps the data
    /// onto a new span before inserting it. The position is placed before or after refDrillSpanId.
    /// A null or unknown reference falls back to the start (insertBefore) or the end. For example,
    /// with 3 spans and an unknown reference with insertBefore false, the index is 3 - 1 = 2, which
    /// becomes 3, so the span is appended. With an empty collection the same path gives -1 + 1 = 0.
    /// </summary>
    public IDrillSpan InsertDrillSpan(Guid stackId, Guid? id, IDrillSpanData drillSpanData, Guid? refDrillSpanId, bool insertBefore)
    {
        var stack = StackupImpl.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack == null)
        {
            throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
        }

        // A caller-supplied id must be unused in this stack, and a null id gets a fresh Guid
        // below, so keys stay unique.
        if (id.HasValue && stack.DrillSpans.ContainsKey(id.Value))
        {
            throw new ArgumentException($"Drill span already exists: {id}", nameof(id));
        }

        // IndexByKey returns a negative value for an unknown reference, and that value is replaced
        // by the fallback below.
        var index = refDrillSpanId.HasValue ? stack.DrillSpans.IndexByKey(refDrillSpanId.Value) : -1;
        if (index < 0)
        {
            index = insertBefore ? 0 : stack.DrillSpans.Count - 1;
        }

        // Moving one step past the reference (or past the last item) turns "after" into an insert
        // index. With the reference at 1 the new span lands at 2.
        if (!insertBefore)
        {
            index++;
        }

        var drillSpan = new DrillSpan(id ?? Guid.NewGuid())
        {
            StackId = stack.Id
        };

        // AutoMapper fills the existing destination object in place, so the span keeps the id and
        // StackId set above unless the mapping overwrites them.
        Document.ApiToModelMapper.Map<IDrillSpanData, DrillSpan>(drillSpanData, drillSpan);

        stack.DrillSpans.Insert(index, drillSpan);

        return drillSpan;

    }
    /// <summary>
    /// Replaces every mapped field of an existing span from the data object. The setters below each
    /// change one field.
    /// </summary>
    public void UpdateDrillSpan(DrillSpanId drillSpanId, IDrillSpanData drillSpanData)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            Document.ApiToModelMapper.Map<IDrillSpanData, DrillSpan>(drillSpanData, drillSpan);
        });
    }

    public void UpdateDrillSpanType(DrillSpanId drillSpanId, DrillSpanType type)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.Type = type;
        });
    }

    public void UpdateDrillSpanStartLayerId(DrillSpanId drillSpanId, Guid? startLayerId)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.StartLayerId = startLayerId;
        });
    }

    public void UpdateDrillSpanStopLayerId(DrillSpanId drillSpanId, Guid? stopLayerId)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.StopLayerId = stopLayerId;
        });
    }

    public void UpdateDrillSpanIsSymmetric(DrillSpanId drillSpanId, bool isSymmetric)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.IsSymmetric = isSymmetric;
        });
    }

    /// <summary>
    /// Both lengths are assigned together, and either may be null.
    /// </summary>
    public void UpdateDrillSpanLengths(DrillSpanId drillSpanId, int? layerSpanLength, int? electricLayerSpanLength)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.LayerSpanLength = layerSpanLength;
            drillSpan.ElectricLayerSpanLength = electricLayerSpanLength;
        });
    }

    public void UpdateDrillSpanAutoName(DrillSpanId drillSpanId, string autoName)
    {
        UpdateDrillSpan(drillSpanId, drillSpan =>
        {
            drillSpan.AutoName = autoName;
        });
    }

    /// <summary>
    /// Shared lookup for the span setters. It resolves the stack from drillSpanId.StackId, then the
    /// span by its Id, and throws if either is missing. It then mutates the live span in place and
    /// adds no further processing.
    /// </summary>
    private void UpdateDrillSpan(DrillSpanId drillSpanId, Action<DrillSpan> updateAction)
    {
        var stack = StackupImpl.Stacks.Dictionary.GetOrDefault(drillSpanId.StackId);
        if (stack == null)
        {
            throw new ArgumentException($"Stack not found: {drillSpanId}", nameof(drillSpanId));
        }

        var drillSpan = stack.DrillSpans.Dictionary.GetOrDefault(drillSpanId.Id);
        if (drillSpan == null)
        {
            throw new ArgumentException($"Drill span not found: {drillSpanId}", nameof(drillSpanId));
        }

        updateAction(drillSpan);
    }

    /// <summary>
    /// Throws only for a missing stack. A missing span or reference is reported through the bool
    /// from the collection's Move.
    /// </summary>
    public bool MoveDrillSpan(Guid stackId, Guid drillSpanId, Guid refDrillSpanId, bool insertBefore)
    {
        var stack = StackupImpl.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack == null)
        {
            throw new ArgumentException($"Stack not found: {stackId}",  nameof(stackId));
        }

        return stack.DrillSpans.Move(drillSpanId, refDrillSpanId, insertBefore);
    }

    /// <summary>
    /// Existence is checked first so a missing span throws instead of passing an unknown key to
    /// RemoveByKey.
    /// </summary>
    public void DeleteDrillSpan(DrillSpanId drillSpanId)
    {
        var stack = StackupImpl.Stacks.Dictionary.GetOrDefault(drillSpanId.StackId);
        if (stack == null)
        {
            throw new ArgumentException($"Stack not found: {drillSpanId}", nameof(drillSpanId));
        }

        var drillSpan = stack.DrillSpans.Dictionary.GetOrDefault(drillSpanId.Id);
        if (drillSpan == null)
        {
            throw new ArgumentException($"Drill span not found: {drillSpanId}", nameof(drillSpanId));
        }
 
        stack.DrillSpans.RemoveByKey(drillSpanId.Id);
    }

    /// <summary>
    /// Each symmetric span with both end layers set is turned into two explicit spans. The original
    /// keeps its layers, and a copy with both ends on the mirrored layers is inserted right after
    /// it. If either mirrored layer is missing, no copy is made and the span stays symmetric.
    /// </summary>
    private void SplitMirroredDrills(LayerStack stack)
    {
        // ToArray snapshots the matching spans because the loop inserts into the same collection
        // it filters.
        foreach (var drillSp in stack.DrillSpans.Where(x => x.IsSymmetric && x.StartLayerId.HasValue && x.StopLayerId.HasValue).ToArray())
        {
            var newDrillSp = new DrillSpan(Guid.NewGuid());
            drillSp.CopyTo(newDrillSp);

            var newStartLayerId = stack.LayerStackInfo.GetSymmetricLayer(drillSp.StartLayerId!.Value)?.Id;
            var newStopLayerId = stack.LayerStackInfo.GetSymmetricLayer(drillSp.StopLayerId!.Value)?.Id;
            if (newStartLayerId != null && newStopLayerId != null)
            {
                newDrillSp.StartLayerId = newStartLayerId;
                newDrillSp.StopLayerId = newStopLayerId;
                // The copy goes directly after its original, for example at index 3 when the
                // original is at index 2. The next line caps the index at Count.
                var insertIndex = stack.DrillSpans.IndexByKey(drillSp.Id) + 1;
                insertIndex = insertIndex > stack.DrillSpans.Count ? stack.DrillSpans.Count : insertIndex;
                stack.DrillSpans.Insert(insertIndex, newDrillSp);
                // The original is marked non-symmetric only after its mirrored copy exists.
                drillSp.IsSymmetric = false;
                newDrillSp.AutoName =  StackupInfoService.GetDrillSpanAutoName(drillSp.DrillSpanId, LayerSpanAutoNameType.None);
            }
        }
    }

    #endregion Drill Spans

    #region Transmission Lines

    /// <summary>
    /// Uses the same position rule as InsertDrillSpan: before or after the reference, falling back
    /// to the start or the end when the reference is null or unknown.
    /// </summary>
    public IImpedanceProfile InsertImpedanceProfile(Guid? id, IImpedanceProfileData impedanceProfileData, Guid? refImpedanceProfileId, bool insertBefore)
    {
        if (id.HasValue && StackupImpl.ImpedanceProfiles.ContainsKey(id.Value))
        {
            throw new ArgumentException($"Impedance profile already exists: {id}", nameof(id));
        }

        var index = refImpedanceProfileId.HasValue ? Stackup.ImpedanceProfiles.IndexByKey(refImpedanceProfileId.Value) : -1;
        if (index < 0)
        {
            index = insertBefore ? 0 : Stackup.ImpedanceProfiles.Count - 1;
        }

        if (!insertBefore)
        {
            index++;
        }

        var impedanceProfile = new ImpedanceProfile(id ?? Guid.NewGuid());

        Document.ApiToModelMapper.Map<IImpedanceProfileData, ImpedanceProfile>(impedanceProfileData, impedanceProfile);

        // The profile is inserted first, because the loop below creates lines for it.
        StackupImpl.ImpedanceProfiles.Insert(index, impedanceProfile);

        // Every existing stack-layer pair gets a line for the new profile, so each profile starts
        // with one line per layer across all stacks.
        foreach (var stack in StackupImpl.Stacks)
        {
            foreach (var layer in stack.Layers)
            {
                InsertDefaultTransmissionLine(impedanceProfile, stack.Id, layer.Id);
            }
        }

        return impedanceProfile;
    }

    /// <summary>
    /// Maps every field of the data object onto the profile. Through the helper below, this can
    /// also reset the calculation mode of the profile's lines.
    /// </summary>
    public void UpdateImpedanceProfile(Guid impedanceProfileId, IImpedanceProfileData impedanceProfileData)
    {
        UpdateImpedanceProfile(impedanceProfileId, impedanceProfile =>
        {
            Document.ApiToModelMapper.Map<IImpedanceProfileData, ImpedanceProfile>(impedanceProfileData, impedanceProfile);
        });
    }

    public void UpdateImpedanceProfileAutoName(Guid impedanceProfileId, string autoName)
    {
        UpdateImpedanceProfile(impedanceProfileId, impedanceProfile =>
        {
            impedanceProfile.AutoName = autoName;
        });
    }

    public void UpdateImpedanceProfileCustomName(Guid impedanceProfileId, string customName)
    {
        UpdateImpedanceProfile(impedanceProfileId, impedanceProfile =>
        {
            impedanceProfile.CustomName = customName;
        });
    }

    public void UpdateImpedanceProfileTolerance(Guid impedanceProfileId, RelativePercentValue tolerancePercentValue)
    {
        UpdateImpedanceProfile(impedanceProfileId, impedanceProfile =>
        {
            impedanceProfile.Tolerance = tolerancePercentValue;
        });
    }
    
    public void UpdateImpedanceProfileImpedance(Guid impedanceProfileId, ElectricResistanceValue impedance)
    {
        UpdateImpedanceProfile(impedanceProfileId, impedanceProfile =>
        {
            impedanceProfile.Impedance = impedance;
        });
    }

    /// <summary>
    /// Shared lookup for the profile setters. It records Type before and after running the action
    /// so that a type change can propagate to the profile's transmission lines.
    /// </summary>
    private void UpdateImpedanceProfile(Guid impedanceProfileId, Action<ImpedanceProfile> updateAction)
    {
        var impedanceProfile = StackupImpl.ImpedanceProfiles.Dictionary.GetOrDefault(impedanceProfileId);
        if (impedanceProfile == null)
        {
            throw new ArgumentException($"Impedance profile not found: {impedanceProfileId}", nameof(impedanceProfileId));
        }

        var oldImpedanceProfileType = impedanceProfile.Type;
        updateAction(impedanceProfile);
        var newImpedanceProfileType = impedanceProfile.Type;

        if (oldImpedanceProfileType != newImpedanceProfileType)
        {
            // Collects this profile's lines across all stacks.
            var transmissionLines = StackupImpl?.TransmissionLines.Where(x => x.Id.ProfileId == impedanceProfileId).ToArray();
            // Only a change to UserDefined matters, and only if at least one line is in TraceWidth
            // mode. In that case every line of the profile is set to Impedance, including lines
            // that were already in another mode. For example, if 1 of 3 lines is TraceWidth, all 3
            // end up Impedance.
            if (impedanceProfile.Type == ImpedanceProfileType.UserDefined && 
                transmissionLines!.Any(x => x.CalcMode == TLCalculationMode.TraceWidth))
            {
                foreach (var transmissionLine in transmissionLines!)
                {
                    transmissionLine.CalcMode = TLCalculationMode.Impedance;
                }
            }
        }
        
    }

    /// <summary>
    /// The result comes straight from the collection's Move, and the missing-profile case is not
    /// checked here.
    /// </summary>
    public bool MoveImpedanceProfile(Guid impedanceProfileId, Guid refImpedanceProfileId, bool insertBefore)
    {
        return StackupImpl!.ImpedanceProfiles.Move(impedanceProfileId, refImpedanceProfileId, insertBefore);
    }

    /// <summary>
    /// Existence is checked first. Removal then covers both the profile and every transmission line
    /// that references it, in all stacks.
    /// </summary>
    public void DeleteImpedanceProfile(Guid impedanceProfileId)
    {
        var impedanceProfile = StackupImpl.ImpedanceProfiles.Dictionary.GetOrDefault(impedanceProfileId);
        if (impedanceProfile == null)
        {
            throw new ArgumentException($"Impedance profile not found: {impedanceProfileId}", nameof(impedanceProfileId));
        }

        StackupImpl.ImpedanceProfiles.RemoveByKey(impedanceProfileId);

        StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.ProfileId == impedanceProfileId);
    }

    /// <summary>
    /// Adds one calculator configuration per transmission line of the profile. Lines without a
    /// TLConfig are skipped. The configuration name combines the profile AutoName, the stack name
    /// and the layer name.
    /// </summary>
    private void AddImpedanceProfileToSimbeorSolution(Guid impedanceProfileId)
    {
        var impedanceProfile = StackupImpl.ImpedanceProfiles.Dictionary.GetOrDefault(impedanceProfileId);
        if (impedanceProfile == null)
        {
            throw new ArgumentException($"Impedance profile not found: {impedanceProfileId}", nameof(impedanceProfileId));
        }

        // The calculator is fetched once. The export methods call Cleanup before this method runs
        // and SaveSolution after it.
        var calc = Document.ImpedanceCalculatorComponent?.GetAdvancedCalculator();
        foreach (var tl in StackupImpl.TransmissionLines.Where(x => x.Id.ProfileId == impedanceProfileId))
        {

            var stack = StackupImpl.Stacks.GetByKey(tl.Id.StackId);
            var layer = stack.Layers.GetByKey(tl.Id.LayerId);
            var cfgName = $"{impedanceProfile.AutoName}_{stack.Name}_{layer.Name}";
            // Splitting on every invalid file-name character and joining with "_" replaces each
            // one. For example, "P1_Top/Bot_L1" becomes "P1_Top_Bot_L1".
            cfgName = string.Join("_", cfgName.Split(Path.GetInvalidFileNameChars()));

            var cfg = tl.TLConfig;
            if (cfg != null)
            {
                // The clone keeps the stored configuration unchanged when it is mirrored below.
                cfg = cfg.Clone();
                // Configurations whose trace orientation is not Above are mirrored vertically
                // before they are added.
                if (cfg.TraceOrientation != TLConductor.Orientation.Above)
                {
                    cfg = cfg.MirrorV();
                }
                calc!.AddConfig(cfgName, cfg);
            }
        }
    }

    /// <summary>
    /// Clears the calculator, adds this profile's configurations, and saves the result to
    /// solutionFullName.
    /// </summary>
    public void ExportImpedanceProfileToSimbeor(Guid impedanceProfileId, string solutionFullName)
    {
        var calc = Document.ImpedanceCalculatorComponent!.GetAdvancedCalculator();
        calc.Cleanup();
        AddImpedanceProfileToSimbeorSolution(impedanceProfileId);
        calc.SaveSolution(solutionFullName);
    }

    /// <summary>
    /// Clears the calculator once, then adds every profile in collection order so that all of them
    /// land in a single saved solution.
    /// </summary>
    public void ExportImpedanceProfilesToSimbeor(string solutionFullName)
    {
        var calc = Document.ImpedanceCalculatorComponent!.GetAdvancedCalculator();
        calc.Cleanup();
        foreach (var impedanceProfile in StackupImpl.ImpedanceProfiles)
        {
            AddImpedanceProfileToSimbeorSolution(impedanceProfile.Id); ;
        }
        calc.SaveSolution(solutionFullName);
    }

    /// <summary>
    /// Disables lines on this layer in every stack that contains the layer id. In symmetric stacks
    /// it also disables lines on the layer's symmetric master layer. Each line is disabled through
    /// UpdateTransmissionLineIsEnabled.
    /// </summary>
    public void DisableTransmissionLines(LayerId layerId)
    {
        if (StackupImpl.GetLayer(layerId) == null)
        {
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
        }

        foreach (var stack in StackupImpl.Stacks)
        {
            if (stack.Layers.ContainsKey(layerId.Id))
            {
                // Layer info comes from this stack, and lines are filtered by this stack too.
                // The outer loop visits every stack that contains the layer id.
                var layerStackInfo = Stackup!.GetLayerStackInfo(stack.Id);
                // For a non-symmetric stack this is null, so only lines on the layer itself match.
                var symmetricLayerId = stack.IsSymmetric ? layerStackInfo.GetSymmetricMasterLayer(layerId.Id)?.Id : null;
                // ToList snapshots the matches before the loop body updates lines.
                foreach (var tl in StackupImpl.TransmissionLines.Where(x =>
                             x.Id.StackId == stack.Id && 
                             (x.Id.LayerId == layerId.Id || x.Id.LayerId == symmetricLayerId)) 
                                .ToList())
                {
                    UpdateTransmissionLineIsEnabled(tl.Id, false);
                }
            }
        }
    }

    /// <summary>
    /// Maps the data onto the line. In a symmetric stack, it also maps the data onto the line with
    /// the same profile on the symmetric layer of the same stack. Because the reference layers come
    /// from the source side, they are then remapped for the mirror.
    /// </summary>
    public void UpdateTransmissionLine(TransmissionLineId transmissionLineId, ITransmissionLineData transmissionLineData)
    {
        var transmissionLine = StackupImpl.TransmissionLines.Dictionary.GetOrDefault(transmissionLineId);
        if (transmissionLine == null)
        {
            throw new ArgumentException($"Transmission line not found: {transmissionLineId}", nameof(transmissionLineId));
        }

        Document.ApiToModelMapper.Map<ITransmissionLineData, TransmissionLine>(transmissionLineData, transmissionLine);

        var stack = StackupImpl.Stacks.GetByKey(transmissionLineId.StackId);
        // The mirrored line is looked up with GetByKey, so this path expects it to exist for every
        // line in a symmetric stack.
        if (stack.IsSymmetric)
        {
            // update mirrored transmission line
            var layer = stack.LayerStackInfo.GetSymmetricLayer(transmissionLineId.LayerId);
            var transmissionLineMirrored = StackupImpl.TransmissionLines.GetByKey(
                    new TransmissionLineId(transmissionLineId.ProfileId, layer.Id, transmissionLineId.StackId));
            Document.ApiToModelMapper.Map<ITransmissionLineData, TransmissionLine>(transmissionLineData, transmissionLineMirrored);

            // adjust targets in the mirrored transmission line
            var topRefLayer = stack.LayerStackInfo.GetSymmetricLayer(transmissionLineData.TopRefLayerId);
            var bottomRefLayer = stack.LayerStackInfo.GetSymmetricLayer(transmissionLineData.BottomRefLayerId);
            // Master-layer indices are compared to check whether the mirrored line still lies
            // between its mirrored top and bottom references.
            var intLayerIdx = stack.LayerStackInfo.GetMasterLayerIndex(transmissionLineMirrored.Id.LayerId);
            var topRefLayerIdx = stack.LayerStackInfo.GetMasterLayerIndex(topRefLayer?.Id);
            var bottomRefLayerIdx = stack.LayerStackInfo.GetMasterLayerIndex(bottomRefLayer?.Id);
            // For example, a mirrored line at index 4 with mirrored references top 5 and bottom 3
            // fails the check (4 < 5). The references are swapped, giving top 3 and bottom 5,
            // which brackets the line again.
            if (intLayerIdx < topRefLayerIdx || intLayerIdx > bottomRefLayerIdx)
            {
                // mirroring caused a reversal, change the geometry to compensate
                transmissionLineMirrored.TopRefLayerId = bottomRefLayer?.Id;
                transmissionLineMirrored.BottomRefLayerId = topRefLayer?.Id;
            }
            else
            {
                // no reversal, use the mirrored layers
                transmissionLineMirrored.TopRefLayerId = topRefLayer?.Id;
                transmissionLineMirrored.BottomRefLayerId = bottomRefLayer?.Id;
            }
        }
    }

    /// <summary>
    /// Each setter from here on passes a one-property lambda to the action-taking
    /// UpdateTransmissionLine overload, not the data-mapping overload above.
    /// </summary>
    public void UpdateTransmissionLineHasPlating(TransmissionLineId transmissionLineId, bool hasPlating)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.HasPlating = hasPlating;
        });
    }

    public void UpdateTransmissionLineUseSolderMask(TransmissionLineId transmissionLineId, bool useSolderMask)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.UseSolderMask = useSolderMask;
        });
    }

    /// <summary>
    /// DisableTransmissionLines also uses this setter, once per matching line.
    /// </summary>
    public void UpdateTransmissionLineIsEnabled(TransmissionLineId transmissionLineId, bool isEnabled)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.IsEnabled = isEnabled;
        });
    }

    /// <summary>
    /// CalcMode can also change indirectly: a profile switching to UserDefined moves its TraceWidth
    /// lines to Impedance.
    /// </summary>
    public void UpdateTransmissionLineCalculationMode(TransmissionLineId transmissionLineId, TLCalculationMode calculationMode)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.CalcMode = calculationMode;
        });
    }

    public void UpdateTransmissionLineTopRefLayerId(TransmissionLineId transmissionLineId, Guid? topRefLayerId)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.TopRefLayerId = topRefLayerId;
        });
    }

    public void UpdateTransmissionLineBottomRefLayerId(TransmissionLineId transmissionLineId, Guid? bottomRefLayerId)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.BottomRefLayerId = bottomRefLayerId;
        });
    }

    public void UpdateTransmissionLineConfiguration(TransmissionLineId transmissionLineId, TLConfig tlconfig)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.TLConfig = tlconfig;
        });
    }

    public void UpdateTransmissionLineTlTypeName(TransmissionLineId transmissionLineId, string tltypeName)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.TLTypeName = tltypeName;
        });
    }

    public void UpdateTransmissionLineTraceWidth(TransmissionLineId transmissionLineId, LengthValue? traceWidth)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.TraceWidth = traceWidth;
        });
    }

    public void UpdateTransmissionLineTraceGap(TransmissionLineId transmissionLineId, LengthValue? traceGap)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.TraceGap = traceGap;
        });
    }

    /// <summary>
    /// When a non-null id resolves to a layer in the line's stack, both coated heights are reset to
    /// that layer's thickness. This happens only if CoatedHeight1 differs from it, so CoatedHeight2
    /// is not touched when CoatedHeight1 already matches. A null id, or an id with no layer, leaves
    /// the heights as they were.
    /// </summary>
    public void UpdateTransmissionLineCoatedLayerId(TransmissionLineId transmissionLineId, Guid? coatedLayerId)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            if (coatedLayerId != null)
            {
                var layer = StackupImpl.GetLayer(new LayerId(coatedLayerId.Value, transmissionLine.Id.StackId));
                if (layer != null)
                {
                    if (transmissionLine.CoatedHeight1 != layer.Thickness)
                    {
                        transmissionLine.CoatedHeight1 = layer.Thickness;
                        transmissionLine.CoatedHeight2 = layer.Thickness;
                    }
                }
            }

            // The coated layer id is stored in every case, including null and unresolved ids.
            transmissionLine.CoatedLayerId = coatedLayerId;
        });
    }

    public void UpdateTransmissionLineCoatedHeight1(TransmissionLineId transmissionLineId, LengthValue? coatedHeight)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.CoatedHeight1 = coatedHeight;
        });
    }

    public void UpdateTransmissionLineCoatedHeight2(TransmissionLineId transmissionLineId, LengthValue? coatedHeight)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.CoatedHeight2 = coatedHeight;
        });
    }

    public void UpdateTransmissionLineClearanceToPlane(TransmissionLineId transmissionLineId, LengthValue? clearanceToPlane)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.ClearanceToPlane = clearanceToPlane;
        });
    }

    /// <summary>
    /// Both reference counts are assigned together, and either may be null.
    /// </summary>
    public void UpdateTransmissionLineRefMetrics(TransmissionLineId transmissionLineId, int? electricLayersToTopRef, int? electricLayersToBottomRef)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.ElectricLayersToTopRef = electricLayersToTopRef;
            transmissionLine.ElectricLayersToBottomRef = electricLayersToBottomRef;
        });
    }

    public void UpdateTransmissionLineElectricParameters(TransmissionLineId transmissionLineId, TLElectricParameters electricParameters)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.ElectricParameters = electricParameters;
        });
    }

    /// <summary>
    /// The incoming RelativeValue? is stored through an explicit cast to RelativePercentValue?.
    /// </summary>
    public void UpdateTransmissionLineImpedanceError(TransmissionLineId transmissionLineId, RelativeValue? impedanceError)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.ImpedanceError = (RelativePercentValue?)impedanceError;
        });
    }

    public void UpdateTransmissionLineCalculationError(TransmissionLineId transmissionLineId, string calculationError)
    {
        UpdateTransmissionLine(transmissionLineId, transmissionLine =>
        {
            transmissionLine.CalculationError = calculationError;
        });
    }

    #endregion Transmission Lines
}
