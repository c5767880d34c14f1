/*
 * Addressing modes numbered from zero in declaration order: _1616 is 0 and Flat is 3.
 */
namespace Melnotro.Performance.WinAPI;

public enum AddressMode
{
    _1616,
    _1632,
    Real,
    Flat
}
