/*
 * Declares a delegate that reads a typed value from an object, with an optional flag.
 */
namespace TeldeZa.Contracts.Implementation;

public delegate TValue GetPropertyValueFunc<TObj, TValue>(TObj obj, bool userRepresentation = false);
