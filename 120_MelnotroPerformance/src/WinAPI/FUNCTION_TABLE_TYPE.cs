/*
 * Kinds of function table, numbered 0 to 3 in declaration order.
 */
namespace Melnotro.Performance.WinAPI;

public enum FUNCTION_TABLE_TYPE
{
    RF_SORTED,
    RF_UNSORTED,
    RF_CALLBACK,
    RF_KERNEL_DYNAMIC
}
