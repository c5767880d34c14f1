// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Core.Native {
    /// <summary>A marker of elements that register under more than one name scope.</summary>
    public interface IMultipleElementRegistratorSupport {
    }
}
