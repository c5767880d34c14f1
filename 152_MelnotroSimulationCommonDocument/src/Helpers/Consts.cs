/*
 * String constants shared by the views: two variable names and one feature name.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    public static class Consts
    {
        public const string VariableFrequency = "frequency";
        public const string VariableTime = "time";

        public const string AutoAssignFeatureName = "AutoassignModels";
    }
}
