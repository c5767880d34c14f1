/*
 * Declares a callback type that takes one primitive and returns nothing.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

public delegate void AdditionalHandler(Primitive aPrimitive);
