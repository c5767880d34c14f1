using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// An object the vault client hands out over the service's data object.
    /// </summary>
    public abstract class VaultObject<T> where T : ALU_Object
    {
        protected VaultObject(T data)
        {
            Data = data;
        }

        protected T Data { get; }

        public string GUID => Data.GUID;

        public string HRID => Data.HRID;

        /// <summary>
        /// Copies the service object's properties into <paramref name="target"/>, an object of the
        /// service object's type (or a base type of it).
        /// </summary>
        public void CastToALU(ref ALU_Object target)
        {
            foreach (var property in target.GetType().GetProperties())
            {
                if (property.CanWrite && property.DeclaringType.IsInstanceOfType(Data))
                {
                    property.SetValue(target, property.GetValue(Data));
                }
            }
        }
    }
}
