/*
 * Numbered storage element kinds starting at 1, plus combinable bit flags where STATFLAG_DEFAULT
 * sets none.
 */
using System;

namespace Melnotro.Dxp.Classes
{
public enum STGTY : int
{
	STGTY_STORAGE = 1,
	STGTY_STREAM = 2,
	STGTY_LOCKBYTES = 3,
	STGTY_PROPERTY = 4
}; //STGTY

[Flags]
public enum STATFLAG : uint
{
	STATFLAG_DEFAULT = 0,
	STATFLAG_NONAME = 1,
	STATFLAG_NOOPEN = 2
};

} //namespace Melnotro.Dxp.Classes
