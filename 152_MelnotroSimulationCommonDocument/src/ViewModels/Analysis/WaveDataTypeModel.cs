/*
 * Pairs a WaveDataType value with its display text, which is computed once in the constructor, for
 * use as a selectable item.
 */
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class WaveDataTypeModel
    {
        public WaveDataTypeModel(WaveDataType type)
        {
            Type = type;
            Name = EnumHelper.GetDisplayValue(type);
        }

        public string Name { get; }
        public WaveDataType Type { get; }
    }
}
