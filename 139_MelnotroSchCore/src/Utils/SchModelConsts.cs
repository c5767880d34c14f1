/*
 * Defines one shared set of schematic object type ids. It extends the base model's set with ids
 * for simulation, waveform and diagram objects, harness parts, functional blocks and document
 * metadata, and callers use it for membership lookups.
 */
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
        /// Seeded with a copy of the base model's set, then the listed ids are added. HashSet drops
        /// any id already present, so overlap with the base set is harmless. As a static readonly
        /// field it is built once when the class initializes and shared by all callers.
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

            TObjectId.eHarnessShieldData,
            TObjectId.eHarnessTwistData,
            TObjectId.eHarnessCable,
            TObjectId.eHarnessCableData,
            TObjectId.eImageParameter,
            TObjectId.eLineView,
            TObjectId.eHarnessCovering,
            TObjectId.eHarnessWireBreak,
            TObjectId.eElectronicsSystemDesignDocument,
            TObjectId.eFunctionalBlock,
            TObjectId.eFunctionalConnectionLine,
            TObjectId.eFunctionalTextFrame
        };

        #endregion Ignored object types
    }
}
