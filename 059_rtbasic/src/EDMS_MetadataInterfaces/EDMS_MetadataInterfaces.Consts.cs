/*
 * Empty Consts class; declares no constants or members.
 */
namespace EDMS_MetadataInterfaces;

public class Consts
{
}
