/*
 * Layer entry in the assembly tree, adding no fields of its own.
 */
namespace Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

public class MultiboardLayerData : MultiboardAssemblyDataBase
{ }
