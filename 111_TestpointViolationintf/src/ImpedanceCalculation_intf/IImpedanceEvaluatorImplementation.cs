using BaseImplementation_intf;
using Datalib0_intf;
using Rule_DifferentialPairs_intf;
using Rule_MaxMinWidth_intf;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace ImpedanceCalculation_intf;

// -----------------------------------------------------
//  The class IImpedanceEvaluatorImplementation for interface IImpedanceEvaluatorImplementation
// -----------------------------------------------------
/// <summary>
/// Queries the impedance calculations from the Si9000-drivers.
/// </summary>

[Guid("388e7797-f274-5721-b46b-45ad98a2aacf")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]

public interface IImpedanceEvaluatorImplementation : IBaseImplementation
{
    /// <summary>
    /// Returns the native-side handle for this evaluator, creating it on first use, so repeated
    /// calls hand out the same wrapper.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();


    /// <summary>
    /// Attaches an existing native handle instead of letting one be created; call it before
    /// GetOrCreateNativeWrapper.
    /// </summary>
    void SetNativeWrapper(IntPtr argValue);


    /// <summary>
    /// The managed counterpart is passed as a bare COM interface, so callers must cast it to the
    /// type they expect.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();


    /// <summary>
    /// Binds the managed wrapper that GetOrCreateManagedWrapper hands back later.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);


    /// <summary>
    /// The flag is marshalled as a one-byte bool; pass true only when this evaluator owns the
    /// native wrapper, or other holders of the handle are left with a dangling pointer.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);


    /// <summary>
    /// The second constructing phase (after calling the parameterless constructor).
    /// </summary>
    /// <param name="argBoard">The currently active board.</param>

    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


    /// <summary>
    /// Returns the width of a track on Layer1, so that the impedance is right.
    /// </summary>
    /// <param name="argLayer">The layer where the track will be located.</param>
    /// <param name="argImpedance">The desired impedance in Ohms.</param>

    int WidthFromImpedance([In] TV7_LayerWrapper argLayer, [In] double argImpedance);


    /// <summary>
    /// Returns the impedance of a track on Layer1 having the desired width.
    /// </summary>
    /// <param name="argLayer">The layer where the track will be located.</param>
    /// <param name="argWidth">The desired track width in 10ns.</param>

    double ImpedanceFromWidth([In] TV7_LayerWrapper argLayer, [In] int argWidth);


    /// <summary>
    /// The same as ImpedanceFromWidth, but returns the impedance in the "60 ohms" format.
    /// </summary>
    /// <param name="argLayer">The layer where the track will be located.</param>
    /// <param name="argWidth">The desired track width in 10ns.</param>

    [return: MarshalAs(UnmanagedType.BStr)]
    string ImpedanceFromWidthStr([In] TV7_LayerWrapper argLayer, [In] int argWidth);


    /// <summary>
    /// Associates an impedance driven width routing rule member with this evaluator instance.
    /// </summary>
    /// <param name="argRule">The new rule.</param>

    void SetState_ImpedanceDrivenWidthRule([In, MarshalAs(UnmanagedType.Interface)] IMaxMinWidthConstraintImplementation argRule);


    /// <summary>
    /// Associates an impedance driven width differential pairs routing rule member with this evaluator instance.
    /// </summary>
    /// <param name="argRule">The new rule.</param>

    void SetState_ImpedanceDrivenWidthRule([In, MarshalAs(UnmanagedType.Interface)] IDifferentialPairsRoutingRuleImplementation argRule);


    /// <summary>
    /// Formats all parameters such that instances of this class can be cached by a IByteStringItemAllocator object.
    /// </summary>
    /// <param name="argParameters">The parameter list to add the new parameter instances to.</param>

    void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);


    /// <summary>
    /// Initializes this instance from its parameter instances such that it can be retrieved from a IByteStringItemAllocator object.
    /// </summary>
    /// <param name="argParameters">The parameter list to retrieve this instance's values from.</param>

    void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
}
