namespace Melnotro.Designer.InteractiveProperties.Common
{
    /// <summary>
    /// An entered value that is worked out per object, on the object's present value.
    /// </summary>
    public interface ISmartValue
    {
        object Resolve(object oldValue);
    }
}
