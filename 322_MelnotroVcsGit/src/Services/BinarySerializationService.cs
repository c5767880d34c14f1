/*
 * Turns an object into a byte array with BinaryFormatter and back again. Each call uses a fresh
 * formatter and memory stream, so no state is shared between calls.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Serializes [Serializable] objects (the stored credentials) to bytes and back.
/// </summary>
public class BinarySerializationService : ISerializationService<byte[]>
{
    public byte[] Serialize<T>(T target) where T : class, new()
    {
        using var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, target);
        return stream.ToArray();
    }

    public T Deserialize<T>(byte[] target) where T : class, new()
    {
        // Null or empty input yields null rather than an exception.
        if (target == null || target.Length == 0)
            return null;

        using var stream = new MemoryStream(target);
        // A payload holding another type comes back as null through the as cast.
        return new BinaryFormatter().Deserialize(stream) as T;
    }
}
