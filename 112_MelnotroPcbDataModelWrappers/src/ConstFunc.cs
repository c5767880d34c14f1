/*
 * Declares a one-argument function type with a contravariant argument and a covariant result.
 */
namespace Melnotro.Pcb.DataModel.Wrappers;

public delegate TResult ConstFunc<in T, out TResult>(T arg);
