using DevExpress.Xpf.Core.ReflectionExtensions.Attributes;

namespace DevExpress.Xpf.Core.Internal {
    public partial class DesignTimeSvgImageSourceConverterHelper {
        /// <summary>
        /// The designer's type and property keys. The helper only passes them back to the
        /// designer (or wraps them again as a runtime platform type), so they have no members.
        /// </summary>
        [Wrapper]
        public interface IITypeWrapper {
        }
        [Wrapper]
        public interface IIPropertyWrapper {
        }
    }
}
