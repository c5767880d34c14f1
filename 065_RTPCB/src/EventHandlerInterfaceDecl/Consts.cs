namespace EventHandlerInterfaceDecl;



/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	/// <summary>
	/// This section declares no constants, and the constructor does nothing.
	/// </summary>
	public Consts()
	{
	}
}
