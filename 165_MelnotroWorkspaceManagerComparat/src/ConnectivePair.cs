namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// A target connective and the reference connective it is compared with (either may be null).
/// </summary>
internal class ConnectivePair<TTarget, TReference>
{
	public TTarget Target { get; }

	public TReference Reference { get; }

	public ConnectivePair(TTarget aTarget, TReference aReference)
	{
		Target = aTarget;
		Reference = aReference;
	}
}

/// <summary>
/// The target and reference lists of one group of objects compared together.
/// </summary>
internal class ConnectiveListPair<TTarget, TReference> : ConnectivePair<TTarget, TReference>
{
	public ConnectiveListPair(TTarget aTarget, TReference aReference)
		: base(aTarget, aReference)
	{
	}
}
