using Melnotro.Sch.DataModel.EngineObjects;
using Rt_Schematic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Utils
{
    public static class SchModelConsts
    {
        #region Ignored object types

        /// <summary>
        /// Starts from the base model's ignored set and adds types specific to schematics;
        /// duplicates merge because this is a set.
        /// </summary>
        public static readonly HashSet<TObjectId> IgnoredObjectsTypes = new HashSet<TObjectId>(Melnotro.Sch.Base.Utils.ModelConsts.IgnoredObjectsTypes)
        {
            TObjectId.SIWaveformData,
            TObjectId.SIFootprint,
            TObjectId.SISize,
            TObjectId.SICurve,
            TObjectId.SITickMark,
            TObjectId.SIText,
            TObjectId.SIAxisSet,
            TObjectId.SIDiagram,
            TObjectId.SIOrthogonalAxis,
            TObjectId.SISimulationMarker,

            TObjectId.About,
            TObjectId.PortCandidateMap,
            TObjectId.Version,
            TObjectId.LastModifiedDate,

            TObjectId.SimulationPoint,
            TObjectId.SignalData,
            TObjectId.LabelText,

            (TObjectId)96,
            (TObjectId)97,
            (TObjectId)98,
            (TObjectId)99,
            (TObjectId)100,
            (TObjectId)103,
            (TObjectId)104,
            (TObjectId)106,
            (TObjectId)108,
            (TObjectId)109,
            (TObjectId)110,
            (TObjectId)111
        };

        #endregion Ignored object types
    }
}
