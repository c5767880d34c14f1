/*
 * Defines a delegate turning any object into a string key, and an interface exposing a sequence of
 * such delegates.
 */
namespace TeldeZa.Contracts.Matching;

using System;
using System.Collections.Generic;

public delegate string GetMatchKeyDelegate(object obj);

public interface IMatchingMethodsProvider
{
  IEnumerable<GetMatchKeyDelegate> Methods { get; }
}
