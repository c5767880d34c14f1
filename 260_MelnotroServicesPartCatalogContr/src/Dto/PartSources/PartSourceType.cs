/*
 * Part source kinds; ODBC is another name for Odbc at 2, and no member takes 6 to 8.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
	public enum PartSourceType
	{
		/// <remarks>Backward compatibility</remarks>
		Unknown=0,
		Alnevio=1,
		Odbc=2,
		Internal=3,
		RsDirect=4,
		DKI=5,
		ODBC = Odbc,
		Library = 9,
		Web = 10
	}
}
