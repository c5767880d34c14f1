namespace DMObjectInteraction.InterfacesExt;



/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	/// <summary>
	/// Only the empty constructor is declared; there is no state to set up.
	/// </summary>
	public Consts()
	{
	}
}
