/*
 * Assembly tree record type that adds no fields to the shared base.
 */
namespace Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

public class MultiboardAssemblyData : MultiboardAssemblyDataBase
{ }
