/*
 * A project parameter adapter with get and set pairs for name and value.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IProjectParameter
    {
        string GetState_Name();

        void SetState_Name(string name);

        string GetState_Value();
        
        void SetState_Value(string value);
    }
}
