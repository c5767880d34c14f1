using System;
using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;
using Melnotro.Designer.SystemDesign.UI.Models.InlineConnector;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Dialogs.Resolvers
{
    /// <summary>
    /// The net name of a wire as the connection manager shows it (and keeps as the old one).
    /// </summary>
    public class WrapperNetNameResolver : IValueResolver<PhysicalConnectionWrapper, ConnectionAddressModel, string>
    {
        public string Resolve(PhysicalConnectionWrapper wrapper, ConnectionAddressModel destination, string destMember, ResolutionContext context)
            => wrapper.NetName;
    }

    /// <summary>
    /// One end of a wire as the connection manager shows it: the end pin's module, part, pin and
    /// external net, and what the pin is mated with; an empty model for an end without a pin.
    /// </summary>
    public abstract class ModuleNetResolverBase : IValueResolver<PhysicalConnectionWrapper, ConnectionAddressModel, ModuleNetModel>
    {
        protected abstract Pin GetPin(PhysicalConnectionWrapper wrapper);

        public ModuleNetModel Resolve(PhysicalConnectionWrapper wrapper, ConnectionAddressModel destination, ModuleNetModel destMember, ResolutionContext context)
        {
            Pin pin = GetPin(wrapper);
            var model = new ModuleNetModel { Initializing = true, IsEmptyModel = pin == null, IsPinExist = pin != null && pin is not NoPin };
            if (model.IsPinExist)
            {
                model.NetName = pin.ExternalNetName;
                model.ModuleName = (pin.GetEntry()?.Owner as IDesignatorOwner)?.Designator;
                model.PartName = pin.Component?.Designator;
                model.PinId = pin.Id;
                model.PinName = pin.GetDescription();
                Pin matedPin = pin.GetMatedPin();
                model.MatedPartName = matedPin?.Component?.Designator;
                model.MatedPinName = matedPin?.GetDescription();
            }

            model.Initializing = false;
            return model;
        }
    }

    public class ModuleNetResolverFrom : ModuleNetResolverBase
    {
        protected override Pin GetPin(PhysicalConnectionWrapper wrapper) => wrapper.FirstPin;
    }

    public class ModuleNetResolverTo : ModuleNetResolverBase
    {
        protected override Pin GetPin(PhysicalConnectionWrapper wrapper) => wrapper.LastPin;
    }

    /// <summary>
    /// The inline connection the inline connector dialog fills, for the two connection points it
    /// joins.
    /// </summary>
    public class InlineConnectionEntryCombiner : ITypeConverter<Tuple<ConnectionPointDocumentItem, ConnectionPointDocumentItem>, InlineConnectionEntry>
    {
        public InlineConnectionEntry Convert(Tuple<ConnectionPointDocumentItem, ConnectionPointDocumentItem> source, InlineConnectionEntry destination, ResolutionContext context)
            => destination ?? new InlineConnectionEntry();
    }
}
