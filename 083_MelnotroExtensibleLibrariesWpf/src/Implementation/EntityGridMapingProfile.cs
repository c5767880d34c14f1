/*
 * Configures AutoMapper maps that copy grid settings and turn column, enum value and property
 * metadata interfaces into their concrete types; with MemberList.Source, configuration validation
 * checks that source members are mapped.
 */
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using AutoMapper;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class EntityGridMapingProfile : Profile
    {
        public EntityGridMapingProfile()
        {
            AllowNullCollections = true;
            AllowNullDestinationValues = true;
            CreateMap<GridSettings, GridSettings>(MemberList.Source)
                .ForMember(dst => dst.ColumnSettings, opt => opt.Ignore())
                .AfterMap((src, dst, ctx) =>
                {
                    // ColumnSettings is excluded from member mapping and merged here instead.
                    // SynchronizeWith is given the source dictionary, a condition that accepts
                    // every entry, a factory for new ColumnSettings, and a delegate that maps each
                    // source value onto its destination value through the same mapper context.
                    dst.ColumnSettings.SynchronizeWith(
                            src.ColumnSettings,
                            (srcKey, srcVal, dstVal) => true,
                            (srcKey, srcVal) => new ColumnSettings(),
                            null,
                            (srcKey, srcVal, dstVal) => ctx.Mapper.Map(srcVal, dstVal),
                            null,
                            null,
                            null,
                            null);
                });

            CreateMap<IColumnSettings, ColumnSettings>(MemberList.Source).IgnoreWellKnown();

            CreateMap<IEnumValue, EnumValue>(MemberList.Source);

            CreateMap<IPropertyDefinition, ObservablePropertyDefinition>(MemberList.Source)
                .IgnoreWellKnown()
                .ForMember(dst => dst.Id, opt => opt.Ignore()); // should have Id set before assigning to EntityGridRow - IEntityDefinition.Properties

            CreateMap<IPropertyMetadata, ObservablePropertyDefinition>(MemberList.Source).IgnoreWellKnown();
        }
    }
}
