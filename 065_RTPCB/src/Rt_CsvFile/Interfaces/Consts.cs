/*
 * Declares an empty public class that has no constants, fields or methods.
 */
namespace Rt_CsvFile.Interfaces
{
    public class Consts
    {
    }
}
