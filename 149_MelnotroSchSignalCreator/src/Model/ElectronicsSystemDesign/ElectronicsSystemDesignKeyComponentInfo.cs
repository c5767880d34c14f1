/*
 * Pairs an ESD key component with the function info that owns it. It also holds a settable
 * Implementation part, which stays null until a caller assigns one.
 */
using System.Diagnostics;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Key Component Info {" + nameof(FamilyDescription) + "}")]
    public class ElectronicsSystemDesignKeyComponentInfo : Layer3ObjectBase
    {
        /// <summary>
        /// Casts on every read, so an InvalidCastException is thrown if the key component is not an
        /// IdentifiableObject.
        /// </summary>
        public string UniqueId => ((IdentifiableObject)SourceKeyComponent).GetUniqueId();
        public string FamilyDescription => SourceKeyComponent.FamilyDescription;
        public ElectronicsSystemDesignKeyComponent SourceKeyComponent { get; }
        public ElectronicsSystemDesignFunctionInfo OwnerFunction { get; }
        public IPartInfo Implementation { get; set; }

        public ElectronicsSystemDesignKeyComponentInfo(ElectronicsSystemDesignKeyComponent sourceKeyComponent, ElectronicsSystemDesignFunctionInfo ownerFunction) : base(Layer3Id.Create())
        {
            SourceKeyComponent = sourceKeyComponent;
            OwnerFunction = ownerFunction;
        }
    }
}
