/*
 * Declares an empty Consts class in the RT_Catalog namespace.
 */
using System.Security.Cryptography;
using System.Resources;
using Melnotro.Dxp.Interging.Data.Base;

namespace RT_Catalog
{
	public class Consts
	{
	}
}
