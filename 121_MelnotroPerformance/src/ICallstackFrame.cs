/*
 * Describes one frame of a captured stack. Only InstructionPointer is read-only, while the module,
 * name, managed flag, method token, IL offset, source location and IsSymbolResolved can all be set
 * after the frame is created.
 */
namespace Melnotro.Performance;

public interface ICallstackFrame {
    long InstructionPointer { get; }

    IModuleInfo? ModuleInfo { get; set; }
    string? Name { get; set; }
    bool IsManaged { get; set; }

    // The method token
    uint MethodToken { get; set; }

    // The current IL offset, if applicable
    uint ILOffset { get; set; }
    ISourceLocation SourceLocation { get; set; }

    string NameWithSourceLocation { get; }

    bool IsEmpty { get; }

    bool IsSymbolResolved { get; set; }

    string ToString (bool includeMethodName = true, bool includeSourceLocation = true);

    bool IsEqualTo (ICallstackFrame other);
}
