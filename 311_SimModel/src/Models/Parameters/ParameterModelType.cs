/*
 * Enum marking a parameter as element, model or stress.
 */
namespace SimModel.Models.Parameters
{
    public enum ParameterModelType
    {
        Element,
        Model,
        Stress
    }
}
