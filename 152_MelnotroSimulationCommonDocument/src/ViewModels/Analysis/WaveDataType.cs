/*
 * Each value carries a Display attribute whose Name is a key in the Resources class, so code that
 * reads the attribute through DisplayAttribute shows a localized label in place of the member
 * name.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

/// <summary>
/// Member order sets the underlying integers, Real being 0 and GroupDelay 6, so reordering changes
/// any value stored or compared as a number.
/// </summary>
public enum WaveDataType
{
    [Display(Name = "AddExpressionWindow_DataTypes_Real",                  ResourceType = typeof(Resources))] Real,
    [Display(Name = "AddExpressionWindow_DataTypes_Imaginary",             ResourceType = typeof(Resources))] Imaginary,
    [Display(Name = "AddExpressionWindow_DataTypes_Magnitude",             ResourceType = typeof(Resources))] Magnitude,
    [Display(Name = "AddExpressionWindow_DataTypes_MagnitudeInDecibels",   ResourceType = typeof(Resources))] MagnitudeInDecibels,
    [Display(Name = "AddExpressionWindow_DataTypes_PhaseInDegrees",        ResourceType = typeof(Resources))] PhaseInDegrees,
    [Display(Name = "AddExpressionWindow_DataTypes_PhaseInRadians",        ResourceType = typeof(Resources))] PhaseInRadians,
    [Display(Name = "AddExpressionWindow_DataTypes_GroupDelay",            ResourceType = typeof(Resources))] GroupDelay
}
