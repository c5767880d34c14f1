/*
 * Attributes that describe nullable reference type annotations in metadata, one form for annotated
 * symbols and one for a nullable context.
 */
namespace System.Runtime.CompilerServices
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// One byte per type in a signature, where 0 is oblivious, 1 not annotated and 2 annotated.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// The single-byte form stores a one-element array, so readers always see NullableFlags as
        /// an array.
        /// </summary>
        public NullableAttribute(byte o)
        {
            this.NullableFlags = new byte[] { o };
        }

        public NullableAttribute(byte[] o)
        {
            // Stores the caller's array reference as is, without copying it.
            this.NullableFlags = o;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Default nullability for members of the marked type or method that carry no
        /// NullableAttribute of their own.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte o)
        {
            this.Flag = o;
        }
    }
}
