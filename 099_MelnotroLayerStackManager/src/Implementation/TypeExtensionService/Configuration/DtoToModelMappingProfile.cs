using System.Linq;
using AutoMapper;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Melnotro.LayerStackManager.Implementation.DataSource;

namespace Melnotro.LayerStackManager.Implementation.TypeExtensionService.Configuration
{
    /// <summary>
    /// Maps property-extension transfer records into working metadata models; collections are
    /// synchronized in AfterMap steps rather than replaced by AutoMapper.
    /// </summary>
    internal class DtoToModelMappingProfile : Profile
    {
        public DtoToModelMappingProfile()
        {
            // NOTE: Setting this property to true stops AutoMapper from mangling enumeration
            // members.  More specifically, you will get a pair of nested collections getting
            // shoved into the front of the existing collection instead of replacing it
            // unless this property is set to true.
            AllowNullCollections = true;
            // A null source member leaves a null on the destination instead of an AutoMapper-built
            // empty instance.
            AllowNullDestinationValues = true;
            // Localized strings are passed through as the same instance rather than being
            // member-copied.
            CreateMap<Infrastructure.Globalization.LString, Infrastructure.Globalization.LString>(MemberList.None).ConvertUsing(src => src);

            // Properties is ignored here and filled in AfterMap, so the existing collection is
            // updated in place.
            CreateMap<TypeExtensionMetadataDto, TypeExtensionMetadata>(MemberList.None)
                .ConstructUsing(src => new TypeExtensionMetadata(src.Id))           // TypeExtensionMetadata has no parameter-less public contructor
                .IgnoreWellKnown<TypeExtensionMetadataDto, TypeExtensionMetadata>() // if we use the IgnoreWellKnown extension method, then we need to call the overload that takes a ConstructUsing expression to create the mapping
                .ForMember(dst => dst.Properties, opt => opt.Ignore())
                .AfterMap(
                    (typeExtensionDto, typeExtension, context) => {

                        // A null Properties list leaves the model's current properties untouched;
                        // an empty list goes through the synchronization below.
                        if (typeExtensionDto.Properties is not null)
                        {
                            // Entries are keyed by extended type, extension id and name, so two
                            // properties with the same name would collide when the dictionary is
                            // built.
                            typeExtension.Properties.SynchronizeWith(typeExtensionDto.Properties.ToDictionary(x => new PropertyId(typeExtensionDto.ExtendedTypeId, typeExtensionDto.Id, x.Name)),
                                                                     (src, dst) => true,
                                                                     src => new PropertyMetadata(new PropertyId(typeExtensionDto.ExtendedTypeId, typeExtensionDto.Id, src.Name)),
                                                                     null,
                                                                     (src, dst) => context.Mapper.Map(src, dst));
                        }
                    }
                );

            // NOTE: We could call .IgnoreAllPropertiesAndCalls() here to stop AutoMapper from doing anything on its own,
            // which then AutoMapper wouldn't worry about having no mappable members between ChildPropertyMetadataDto and PropertyMetadata.
            // But instead I'm using .ConstructionWithMappingIsNotAllowed() and .IgnoreWellKnown() so that it's a conscious decision
            // as to what is being mapped and what isn't (I didn't like the idea of relying on the recognition of the lack of mappable members).
            CreateMap<ChildPropertyMetadataDto, PropertyMetadata>(MemberList.None)
                .ConstructionWithMappingIsNotAllowed()
                .IgnoreWellKnown<ChildPropertyMetadataDto, PropertyMetadata>()
                .ForMember(dst => dst.PropertyType, opt => opt.MapFrom(src => SerializationHelper.TypeFromString(src.Type)))
                .ForMember(dst => dst.EnumValues, opt => opt.Ignore())
                .ForMember(dst => dst.DefaultValue, opt => opt.Ignore())
                .AfterMap(
                    (childPropertyDto, property, context) => {

                        // Enum choices are kept only when the record is flagged as an enum and
                        // carries a list; otherwise any earlier choices are cleared.
                        if (childPropertyDto.IsEnum && (childPropertyDto.EnumValues is not null))
                        {
                            // Each choice's value is parsed using its own type, serialization
                            // method and dimension, not the property's type.
                            property.EnumValues.SynchronizeWith(childPropertyDto.EnumValues,
                                                               null,
                                                               src => new EnumValue {
                                                                DisplayName = src.DisplayName,
                                                                Description = src.Description,
                                                                DefaultOrdering = src.DefaultOrdering,
                                                                Value = SerializationHelper.PropertyValueFromString(src.Value, SerializationHelper.TypeFromString(src.Type), src.SerilizationMethod, src.Dimension)});
                        }
                        else
                        {
                            property.EnumValues.Clear();
                        }

                        // A missing default leaves the model's current default in place rather
                        // than resetting it.
                        if (childPropertyDto.DefaultValue is not null)
                        {
                            // The default is parsed with the type carried by the default record
                            // itself.
                            var dataType = SerializationHelper.TypeFromString(childPropertyDto.DefaultValue.Type);
                            property.DefaultValue = SerializationHelper.PropertyValueFromString(childPropertyDto.DefaultValue.Value, dataType, childPropertyDto.DefaultValue.SerilizationMethod, childPropertyDto.DefaultValue.Dimension);
                        }
                    }
                );
        }
    }
}
