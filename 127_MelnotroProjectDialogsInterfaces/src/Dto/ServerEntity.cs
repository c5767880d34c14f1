using System;
using System.Diagnostics;

namespace Melnotro.ProjectDialogs.Interfaces.Dto;

/// <summary>
/// General server entity with unification UUID.
/// </summary>
[DebuggerDisplay("{HRID}|{GUID}")]
public class ServerEntity
{
	/// <summary>
	/// Upper-case names follow server field names; the debugger shows "HRID|GUID".
	/// </summary>
	public string GUID { get; set; }

	public string HRID { get; set; }

	public DateTime CREATEDAT { get; set; }

	public DateTime LASTMODIFIEDAT { get; set; }
}
