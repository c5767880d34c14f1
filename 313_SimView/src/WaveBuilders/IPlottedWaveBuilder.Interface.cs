/*
 * Declares two parameterless void calls that an implementing wave builder must provide; neither
 * returns a result.
 */
using System;
using SDFInterfaces;

namespace SimView.WaveBuilders;

public interface IPlottedWaveBuilder
{
    void UpdateWaveDataPoints();
    void MoveEngineExpressionsToWave();
}
