/*
 * Empty Consts class; declares no constants or members.
 */
namespace EDMS_UtilitiesInterfaces;

public class Consts
{
}
