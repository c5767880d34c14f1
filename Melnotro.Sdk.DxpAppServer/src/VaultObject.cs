using System;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// An object the vault client hands out, whatever its service object's type.
    /// </summary>
    public abstract class VaultObject
    {
        /// <summary>
        /// Copies the service object's properties into <paramref name="target"/>, an object of the
        /// service object's type (or a base type of it); a null target is first made one of the
        /// service object's type.
        /// </summary>
        public abstract void CastToALU(ref ALU_Object target);
    }

    /// <summary>
    /// An object the vault client hands out over the service's data object.
    /// </summary>
    public abstract class VaultObject<T> : VaultObject where T : ALU_Object
    {
        protected VaultObject(T data)
        {
            Data = data;
        }

        protected internal T Data { get; }

        public string GUID => Data.GUID;

        public string HRID => Data.HRID;

        public override void CastToALU(ref ALU_Object target)
        {
            target = target ?? (ALU_Object)Activator.CreateInstance(Data.GetType());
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
