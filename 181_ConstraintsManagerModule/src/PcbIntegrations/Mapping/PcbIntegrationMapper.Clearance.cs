/*
 * Copies clearance rule settings in both directions between the module's ClearanceData and
 * BoardOutlineClearanceData models and PCB clearance constraint objects. Each direction walks
 * every ordered pair of object kinds that passes the Available* filters and handles one minimum
 * per pair. Lengths go out as PCB coordinates and come back as mils multiplied by Length.Mil. The
 * general clearance also carries pad-to-pad, net scope, priority and an override-pair string.
 * Board outline clearance carries only its matrix and priority. Reading updates the given data
 * object's matrix in place rather than building a new model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.Helpers.Extended;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

// ReSharper disable once PartialTypeWithSinglePart
internal partial class PcbIntegrationMapper
{
    #region Clearance
    
    public static void MapBoardToClearanceConstraint(ClearanceData data, RT_PCB.IPCB_Rule constraint, IBoardInformationRepository provider)
    {
        // The direct cast throws InvalidCastException if the rule is not a clearance constraint.
        RT_PCB.IPCB_ClearanceConstraint c = (RT_PCB.IPCB_ClearanceConstraint)constraint;
        c.SetState_IgnorePadToPad(data.IgnorePadToPadClearance);
        IList<RT_PCB.TObjectClearanceId> clearanceObjects = EnumHelper<RT_PCB.TObjectClearanceId>.GetValues();
        // Both loops use the same filter, so every ordered pair of allowed kinds is written in
        // both orders, (A,B) and (B,A). For n allowed kinds this makes n×n SetClearance calls.
        foreach (RT_PCB.TObjectClearanceId classType in clearanceObjects.Where(x => AvailableClearance.Contains(x)))
        {
            foreach (RT_PCB.TObjectClearanceId objectType in clearanceObjects.Where(x => AvailableClearance.Contains(x)))
            {
                ClearanceKey key = new(classType, objectType);
                if (data.ClearanceByObjectTypeMatrix.TryGetValue(key, out IClearanceByTypeData dataPair))
                {
                    c.SetClearance(classType, objectType, dataPair.Minimum.ToPcbCoords());
                }
                else // Set total clearance
                {
                    // A pair with no matrix entry gets the overall Minimum. Every allowed pair is
                    // therefore set, and none keeps a value the constraint held before.
                    c.SetClearance(classType, objectType, data.Minimum.ToPcbCoords());
                }
            }
        }

        // A NetScope value outside these five cases writes nothing, so the constraint keeps its
        // current net scope.
        switch (data.NetScope)
        {
            case NetScope.Unconnected:
                c.SetState_NetScope(RT_PCB.TNetScope.eConnectionScope_Unconnected);
                break;
            case NetScope.Net:
                c.SetState_NetScope(RT_PCB.TNetScope.eConnectionScope_SameNet);
                break;
            case NetScope.DifferentNets:
                c.SetState_NetScope(RT_PCB.TNetScope.eConnectionScope_DiffNet);
                break;
            case NetScope.SameComponent:
                c.SetState_NetScope(RT_PCB.TNetScope.eConnectionScope_SameComponent);
                break;
            case NetScope.DifferentComponents:
                c.SetState_NetScope(RT_PCB.TNetScope.eConnectionScope_DiffComponent);
                break;
        }
        
        // The override-pair string and the priority are written only when the object also
        // implements IPCB_Rule1. Otherwise they are skipped without an error.
        if (c is RT_PCB.IPCB_Rule1 rule)
        {
            string overriddenClearances = ClearanceDataHelper.GetOverrideClearancePairs(data);
            rule.SetState_Data(overriddenClearances);
            rule.SetState_Priority(data.Priority);
        }
    }

    public static void MapClearanceConstraintToBoard(RT_PCB.IPCB_Rule constraint, ClearanceData data, IBoardInformationRepository provider)
    {
        RT_PCB.IPCB_ClearanceConstraint c = (RT_PCB.IPCB_ClearanceConstraint)constraint;
        data.Priority = c.Priority();
        data.IgnorePadToPadClearance = c.GetState_IgnorePadToPad();
        
        IList<RT_PCB.TObjectClearanceId> clearanceObjects = EnumHelper<RT_PCB.TObjectClearanceId>.GetValues();
        Dictionary<ClearanceKey, ClearanceByTypeData> missingCombinations = [];

        // A non-IPCB_Rule1 constraint or null data becomes an empty string, so the split always
        // receives non-null text.
        string dataStr = c is RT_PCB.IPCB_Rule1 rule ? rule.GetState_Data() : null;
        dataStr ??= string.Empty;
        
        HashSet<ClearanceKey> overrideKeys = ClearanceDataHelper.SplitOverrideClearancePairs(dataStr);

        foreach (RT_PCB.TObjectClearanceId classType in clearanceObjects.Where(x => AvailableClearance.Contains(x)))
        {
            foreach (RT_PCB.TObjectClearanceId objectType in clearanceObjects.Where(x => AvailableClearance.Contains(x)))
            {
                ClearanceKey key = new(classType, objectType);
                ClearanceKey inverseKey = new(objectType, classType);

                // Existing entries are updated in place. IsOverridden is only ever set to true
                // here and never cleared, so an earlier true flag survives a read.
                if (data.ClearanceByObjectTypeMatrix.TryGetValue(key, out IClearanceByTypeData valuesPair))
                {
                    ClearanceByTypeData cast = (ClearanceByTypeData)valuesPair;
                    cast.Minimum = c.GetClearance(classType, objectType).CoordToMils() * Length.Mil;
                    if (overrideKeys.Contains(key))
                        cast.IsOverridden = true;

                    continue;
                }
                
                // A missing pair shares one object with its mirror pair. The new value is parked
                // in missingCombinations under the inverse key, so the later visit to the mirror
                // pair finds and reuses it. Example with an empty matrix and kinds X, Y: at (X,Y)
                // a new v is created, parked under (Y,X), and matrix[(X,Y)] = v with the (X,Y)
                // clearance. At (Y,X) the same v is found, its Minimum is overwritten with the
                // (Y,X) clearance, and matrix[(Y,X)] = v. Both keys then hold one object carrying
                // the later value. Its IsOverridden flag is true if either key is overridden.
                if (!missingCombinations.TryGetValue(key, out ClearanceByTypeData value))
                {
                    value = new(key, data);
                    missingCombinations.Add(inverseKey, value);
                }
                value.Minimum = c.GetClearance(classType, objectType).CoordToMils() * Length.Mil;
                if (overrideKeys.Contains(key))
                    value.IsOverridden = true;
                
                data.ClearanceByObjectTypeMatrix.Add(key, value);
            }
        }

        // These flags are derived from the finished matrix, so they must be computed after the
        // loops.
        data.IsPartial = ClearanceDataHelper.GetIsClearancePartialState(data);
        data.IsAdvancedMode = IsClearanceInAdvancedMode(data);
        
        RT_PCB.TNetScope netScopeType = c.GetState_NetScope();
        // An unrecognised board net scope falls to the default arm and keeps the model's previous
        // NetScope.
        data.NetScope = netScopeType switch
        {
            RT_PCB.TNetScope.eConnectionScope_Unconnected => NetScope.Unconnected,
            RT_PCB.TNetScope.eConnectionScope_SameNet => NetScope.Net,
            RT_PCB.TNetScope.eConnectionScope_DiffNet => NetScope.DifferentNets,
            RT_PCB.TNetScope.eConnectionScope_SameComponent => NetScope.SameComponent,
            RT_PCB.TNetScope.eConnectionScope_DiffComponent => NetScope.DifferentComponents,
            _ => data.NetScope
        };
    }
    #endregion
    
    #region BoardOutlineClearance
    public static void MapBoardToBoardOutlineClearanceConstraint(BoardOutlineClearanceData data, RT_PCB.IPCB_Rule constraint, IBoardInformationRepository provider)
    {
        RT_PCB.IPCB_BoardOutlineClearanceConstraint cons = (RT_PCB.IPCB_BoardOutlineClearanceConstraint)constraint;

        IList<RT_PCB.TObjectClearanceId> clearanceObjects = EnumHelper<RT_PCB.TObjectClearanceId>.GetValues();

        // The From and To filters differ, so only pairs from the first set to the second are
        // written. Unlike the general clearance, both orders are not covered.
        foreach (RT_PCB.TObjectClearanceId classType in clearanceObjects.Where(x => AvailableBoardOutlineClearanceFrom.Contains(x)))
        {
            foreach (RT_PCB.TObjectClearanceId objectType in clearanceObjects.Where(x => AvailableBoardOutlineClearanceTo.Contains(x)))
            {
                ClearanceKey key = new(classType, objectType);
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    var dataPair = data.ClearanceByObjectTypeMatrix[key];
                    cons.SetClearance(classType, objectType, dataPair.Minimum.ToPcbCoords());
                }
                else // Set total clearance
                {
                    // As with the general clearance, a pair with no matrix entry falls back to the
                    // overall Minimum.
                    cons.SetClearance(classType, objectType, data.Minimum.ToPcbCoords());
                }
            }
        }

        // Board outline rules pass only their priority through IPCB_Rule1. There is no net scope
        // or override string.
        if (constraint is not RT_PCB.IPCB_Rule1 rule)
            return;

        rule.SetState_Priority(data.Priority);
    }
    
    public static void MapBoardOutlineClearanceConstraintToBoard(RT_PCB.IPCB_Rule constraint, BoardOutlineClearanceData data, IBoardInformationRepository provider)
    {
        RT_PCB.IPCB_BoardOutlineClearanceConstraint cons = (RT_PCB.IPCB_BoardOutlineClearanceConstraint)constraint;
        data.Priority = cons.Priority();
        
        IList<RT_PCB.TObjectClearanceId> clearanceObjects = EnumHelper<RT_PCB.TObjectClearanceId>.GetValues();
        foreach (RT_PCB.TObjectClearanceId classType in clearanceObjects.Where(x => AvailableBoardOutlineClearanceFrom.Contains(x)))
        {
            foreach (RT_PCB.TObjectClearanceId objectType in clearanceObjects.Where(x => AvailableBoardOutlineClearanceTo.Contains(x)))
            {
                ClearanceKey key = new(classType, objectType);
                if (data.ClearanceByObjectTypeMatrix.ContainsKey(key))
                {
                    // The cast assumes the stored entry is the concrete ClearanceByTypeData. Any
                    // other IClearanceByTypeData implementation would throw here.
                    var value = (ClearanceByTypeData)data.ClearanceByObjectTypeMatrix[key];

                    value.Minimum = cons.GetClearance(classType, objectType).CoordToMils() * Length.Mil;
                }
                else
                {
                    // A new entry is stored under its own key only. There is no inverse-key
                    // sharing, because this matrix is directional.
                    ClearanceByTypeData value = new(key, data);

                    value.Minimum = cons.GetClearance(classType, objectType).CoordToMils() * Length.Mil;
                    
                    data.ClearanceByObjectTypeMatrix.Add(key, value);
                }
            }
        }
    }

    #endregion
}
