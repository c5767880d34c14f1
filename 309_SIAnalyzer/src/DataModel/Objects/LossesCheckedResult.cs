namespace SIAnalyzer.DataModel.Objects;

using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DataModel.Interfaces.Objects;
using Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// Class used for storing result of comparing losses and losses specification.
/// </summary>
internal class LossesCheckedResult : ILossesCheckedResult
{
    /// <summary>
    /// Value is stored to be able display it as a string.
    /// </summary>
    public double Magnitude { get; private set; }

    /// <summary>
    /// Value is stored to be able display it as a string.
    /// </summary>
    public double Frequency { get; private set; }

    /// <summary>
    /// Collects every violation found across all boundaries, in boundary order then frequency
    /// order; a chart point can appear more than once if boundaries overlap.
    /// </summary>
    private readonly List<LossesViolation> allViolations = new();

    public IReadOnlyList<LossesViolation> AllViolations => this.allViolations;

    public LossesViolation? MostDeviatedLossesViolation { get; private set; }

    public ILossesResult LossesResult { get; }

    public ILossesSpecificationDataModel Constraint { get; }

    public string DisplayName => this.LossesResult.DisplayName;

    /// <summary>
    /// Checking runs once here, so Magnitude, Frequency and the violation list are fixed for the
    /// life of the object.
    /// </summary>
    public LossesCheckedResult(ILossesResult lossesResult, ILossesSpecificationDataModel constraint)
    {
        this.LossesResult = lossesResult;
        this.Constraint = constraint;
        this.CheckIfViolated();
    }

    /// <summary>
    /// Goes through constraints, finds appropriate chart point and determines if it is out of bounds.
    /// </summary>
    private void CheckIfViolated()
    {
        var chartPoints = this.LossesResult.ChartPoints;
        
        // With no chart points, nothing is checked and Magnitude and Frequency stay at zero.
        if(!chartPoints.Any()) return;
        
        foreach (var boundary in this.Constraint.Boundaries)
        {
            //Finds index of first chart point which is less or equal to boundary starting frequency.
            int first = this.BinarySearchClosestLessFrequency(chartPoints, boundary.StartFrequencyHz);
            //First chart point before boundary start frequency.
            LossesResultPoint? chartPt = first > -1 ? chartPoints[first] : null;
            //First chart point in boundary (if no chart point with same frequency exists).
            LossesResultPoint? nextChartPt = first < chartPoints.Count - 1 ? chartPoints[first + 1] : null;
            // The loop walks pairs of adjacent chart points from just before the boundary start
            // until the lower point passes the boundary end or the last point is reached.
            while ((chartPt == null || chartPt.Value.FrequencyHz <= boundary.EndFrequencyHz) && first < chartPoints.Count - 1)
            {
                // Each yielded tuple is (frequency, magnitude on chart, magnitude on boundary) at
                // one place inside this pair and boundary.
                foreach( var (freq, chartValue, boundaryValue) in GetPointsToCompareChartWithBoundary(chartPt, nextChartPt, boundary))
                {
                    var currentDeviation = chartValue - boundaryValue;
                    // An upper boundary is broken when the chart lies above it, a lower boundary
                    // when the chart lies below it; a value exactly on the boundary is never a
                    // violation.
                    if (!boundary.IsLowerBoundary && currentDeviation > 0 || boundary.IsLowerBoundary && currentDeviation < 0) // it means, constraint is violated
                    {
                        var thisViolation = new LossesViolation(freq, chartValue, currentDeviation);
                        this.allViolations.Add(thisViolation);
                        // A new violation replaces the current worst one only when its absolute
                        // deviation is strictly larger, so on equal deviation the earlier one is
                        // kept.
                        if (this.MostDeviatedLossesViolation != null &&
                            Math.Abs(this.MostDeviatedLossesViolation.Value.Deviation) >= Math.Abs(thisViolation.Deviation))
                        {
                            continue;
                        }
                        this.MostDeviatedLossesViolation = thisViolation;
                    }
                }

                //Selects next chart point.
                first++;
                // Index first stays below Count here because the loop condition requires first <
                // Count - 1 before the increment.
                chartPt = chartPoints[first];
                nextChartPt = first < chartPoints.Count - 1 ? chartPoints[first + 1] : null;
            }
        }

        // A recorded violation takes priority; the extreme-magnitude scan below runs only when the
        // net has none.
        if (this.MostDeviatedLossesViolation != null)
        {
            this.Magnitude = this.MostDeviatedLossesViolation.Value.MagnitudeOnChart;
            // For example, 2500000000 Hz is stored as 2.5 GHz.
            this.Frequency = this.MostDeviatedLossesViolation.Value.FrequencyHz/1000000000; //From Hz to GHz
            return;
        }
        var showMaxMagnitude = this.LossesResult.ShowMaxMagnitude;
        // Starting at minus or plus infinity lets the first point at or below the target frequency
        // always win; if no point qualifies, Magnitude stays infinite and Frequency stays at zero.
        this.Magnitude = showMaxMagnitude ? double.NegativeInfinity : double.PositiveInfinity;
        //Goes through all chart points which are lower than target frequency and selects a Max value.
        foreach (var chartPt in chartPoints)
        {
            //Selects a Max value on a chart.
            if (chartPt.FrequencyHz > this.Constraint.TargetFrequencyHz) return;
            // ShowMaxMagnitude selects whether the largest or the smallest magnitude is kept; on
            // equal values the lower frequency is kept.
            if (showMaxMagnitude && chartPt.Magnitude > this.Magnitude || 
                !showMaxMagnitude && chartPt.Magnitude < this.Magnitude)
            {
                this.Magnitude = chartPt.Magnitude;
                this.Frequency = chartPt.FrequencyHz/1000000000; //From Hz to GHz
            }
        }
    }

    /// <summary>
    /// Return points from chart and relative corresponding values on boundary, which are in given boundary.
    /// </summary>
    /// <param name="chartPt">Optional. Chart point with frequency lower than boundary start frequency.</param>
    /// <param name="nextChartPt">Optional. Chart point with frequency higher than or equal to boundary start frequency.</param>
    /// <param name="boundary">Boundary which should be tested.</param>
    private static IEnumerable<(double, double, double)> GetPointsToCompareChartWithBoundary(LossesResultPoint? chartPt, LossesResultPoint? nextChartPt, LossesBoundary boundary)
    {
        //If chart point with exact frequency as boundary end frequency exists it will be processed here.
        if (nextChartPt != null)
            if (nextChartPt.Value.FrequencyHz >= boundary.StartFrequencyHz)
                if (nextChartPt.Value.FrequencyHz < boundary.EndFrequencyHz)//Will be processed at boundary with an exact end frequency.
                {
                    // Linear interpolation of the boundary at the chart frequency; for example, a
                    // boundary from 1 GHz at -2 to 3 GHz at -6 gives -4 at 2 GHz.
                    var boundaryMagnitude = boundary.StartMagnitude + (boundary.EndMagnitude - boundary.StartMagnitude) * (nextChartPt.Value.FrequencyHz - boundary.StartFrequencyHz) / (boundary.EndFrequencyHz - boundary.StartFrequencyHz);
                    yield return (nextChartPt.Value.FrequencyHz, nextChartPt.Value.Magnitude, boundaryMagnitude);
                }

        // Boundary start and end points between two chart samples are checked by interpolating the
        // chart, so a boundary edge falling between samples is still tested.
        if (chartPt != null && nextChartPt != null)
        {
            //If boundary start frequency is between chart points
            if (boundary.StartFrequencyHz > chartPt.Value.FrequencyHz)
                if (boundary.StartFrequencyHz <= nextChartPt.Value.FrequencyHz)
                {
                    // Interpolates the chart at the boundary start frequency between the two
                    // neighbouring chart points.
                    var chartMagnitude = chartPt.Value.Magnitude + (nextChartPt.Value.Magnitude - chartPt.Value.Magnitude) * (boundary.StartFrequencyHz - chartPt.Value.FrequencyHz) / (nextChartPt.Value.FrequencyHz - chartPt.Value.FrequencyHz);
                    yield return (boundary.StartFrequencyHz, chartMagnitude, boundary.StartMagnitude);
                }

            //If boundary end frequency is between chart points
            if (boundary.EndFrequencyHz >= chartPt.Value.FrequencyHz)
                if (boundary.EndFrequencyHz <= nextChartPt.Value.FrequencyHz)
                {
                    // The end check uses >= and <=, so an exact match with either chart point is
                    // also compared here.
                    var chartMagnitude = chartPt.Value.Magnitude + (nextChartPt.Value.Magnitude - chartPt.Value.Magnitude) * (boundary.EndFrequencyHz - chartPt.Value.FrequencyHz) / (nextChartPt.Value.FrequencyHz - chartPt.Value.FrequencyHz);
                    yield return (boundary.EndFrequencyHz, chartMagnitude, boundary.EndMagnitude);
                }
        }
    }

    /// <summary>
    /// Returns largest index within range 0 - chartPoints.Count where frequency of a chart point on this index
    /// is lower or equal to targetFrequency, or -1 if no such chart point exists.
    /// </summary>
    private int BinarySearchClosestLessFrequency(IReadOnlyList<LossesResultPoint> chartPoints, double targetFrequency)
    {
        var n = chartPoints.Count;
        // Targets below the first point return -1, and at or above the last point return n -
        // 1; a target equal to the first point is found by the search below.
        if (targetFrequency < chartPoints[0].FrequencyHz) return -1;
        if (targetFrequency >= chartPoints[n - 1].FrequencyHz) return n - 1;
        var imin = 0;
        // imax starts at n but is never read as an index, because midpoints stay below n once the
        // first and last points have been ruled out above.
        var imax = n;
        var imid = 0;
        var imax2 = -1;
        //Binary search
        while (imin <= imax)
        {
            imid = (imin + imax) >> 1;
            var midpointValue = chartPoints[imid].FrequencyHz;
            if (midpointValue > targetFrequency)
                imax = imid - 1;
            else if (midpointValue < targetFrequency)
            {
                // imax2 remembers the last index whose frequency was below the target, which is
                // the answer when no exact match exists.
                imax2 = imid;
                imin = imid + 1;
            }
            else return imid;
        }

        return imax2;
    }
}
