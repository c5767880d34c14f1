/*
 * Defines the object types that harness documents ignore: the shared model ignore set extended
 * with further type ids.
 */
using System.Collections.Generic;

using Rt_Schematic;

using Melnotro.Sch.Base.Utils;

namespace Melnotro.Har.Base.Utils;

/// <summary>
/// The set is a copy of ModelConsts.IgnoredObjectsTypes with the listed ids added. An id already in
/// the shared set is simply not added twice, and the shared set itself is not changed.
/// </summary>
public static class HarnessDocumentModelConsts
{
    /// <summary>
    /// These types of the objects must be ignored
    /// </summary>
    public static readonly HashSet<TObjectId> IgnoredObjectsTypes = new(ModelConsts.IgnoredObjectsTypes)
    {
        (TObjectId)3, (TObjectId)4, (TObjectId)5, (TObjectId)7, (TObjectId)8, (TObjectId)9,
        (TObjectId)10, (TObjectId)11, (TObjectId)15, (TObjectId)16, (TObjectId)17, (TObjectId)18,
        (TObjectId)19, (TObjectId)20, (TObjectId)21, (TObjectId)22, (TObjectId)24, (TObjectId)26,
        (TObjectId)28, (TObjectId)30, (TObjectId)31, (TObjectId)32, (TObjectId)35, (TObjectId)37,
        (TObjectId)38, (TObjectId)39, (TObjectId)40, (TObjectId)41, (TObjectId)46, (TObjectId)48,
        (TObjectId)49, (TObjectId)53, (TObjectId)54, (TObjectId)55, (TObjectId)56, (TObjectId)61,
        (TObjectId)108, (TObjectId)109, (TObjectId)110, (TObjectId)111, (TObjectId)112, (TObjectId)113,
    };
}
