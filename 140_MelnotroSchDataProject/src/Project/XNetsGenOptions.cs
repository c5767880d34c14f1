/*
 * Holds two read-only lists of name prefixes used when generating XNets.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Project
{
  public class XNetsGenOptions
  {
    public IReadOnlyList<string> XNetsSourceDestinationPrefixes { get; }

    public IReadOnlyList<string> XNetsDiscretesPrefixes { get; }

    /// <summary>
    /// The parameterless form uses empty arrays, so readers can enumerate without a null check. The
    /// other constructor stores the lists as given.
    /// </summary>
    public XNetsGenOptions()
    {
      this.XNetsSourceDestinationPrefixes = (IReadOnlyList<string>) new string[0];
      this.XNetsDiscretesPrefixes = (IReadOnlyList<string>) new string[0];
    }

    public XNetsGenOptions(
      IReadOnlyList<string> xNetsSourceDestinationPrefixes,
      IReadOnlyList<string> xNetsDiscretesPrefixes)
    {
      this.XNetsSourceDestinationPrefixes = xNetsSourceDestinationPrefixes;
      this.XNetsDiscretesPrefixes = xNetsDiscretesPrefixes;
    }
  }
}
