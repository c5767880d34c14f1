/*
 * Sub-assembly entry in the assembly tree, with only the base fields.
 */
namespace Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

public class MultiboardSubAssemblyData : MultiboardAssemblyDataBase
{ }
