/*
 * COM contract for aperture state as paired Get/Set methods: DCode, sizes, hole size and offsets
 * as ints, angle as a double, and shape, hole type and usage as RT_PCB types. Members bind by
 * vtable slot, so a new pair must be appended after the existing ones.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace RT_GerberOutputs;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("64559260-29FD-4335-8FFF-41B75ABF8607")]
public interface IApertureInfo
{
    int GetState_DCode();

    void SetState_DCode(int argValue);

    TApertureShape GetState_Shape();

    void SetState_Shape(TApertureShape argValue);

    int GetState_XSize();

    void SetState_XSize(int argValue);

    int GetState_YSize();

    void SetState_YSize(int argValue);

    int GetState_HoleSize();

    void SetState_HoleSize(int argValue);

    int GetState_XOffSet();

    void SetState_XOffSet(int argValue);

    int GetState_YOffSet();

    void SetState_YOffSet(int argValue);

    double GetState_Angle();

    void SetState_Angle(double argValue);

    TExtendedHoleType GetState_HoleType();

    void SetState_HoleType(TExtendedHoleType argValue);

    TApertureUsage GetState_Usage();

    void SetState_Usage(TApertureUsage argValue);
} // IApertureInfo
