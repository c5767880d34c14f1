namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// The executor the local library sources are handed (the contract declares no member: the
/// sources run their SDK requests themselves).
/// </summary>
public class SdkRequestExecutor : ISdkRequestExecutor
{
}
