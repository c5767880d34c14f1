/*
 * Maps property definitions from a material schema onto PropertyDefinition objects, adding a
 * configured prefix to each property name.
 */
using AutoMapper;

using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.Implementation.Document.Configuration
{
    internal class MaterialSchemaMappingProfile : Profile
    {
        public MaterialSchemaMappingProfile()
        {
            // Null source collections and members stay null instead of becoming empty.
            AllowNullCollections = true;
            AllowNullDestinationValues = true;

            // MemberList.None skips unmapped-member validation, so only the two members below are
            // set; with a prefix "Imp_", "Er" becomes "Imp_Er".
            CreateMap<IPropertyDefinition, PropertyDefinition>(MemberList.None)
                .ForMember(dst => dst.PropertyName,
                    opt => opt.MapFrom(src => string.Format(@"{0}{1}", Config.ImportedMaterialPropertyNamePrefix, src.PropertyName)))
                .ForMember(dst => dst.DisplayName,
                    opt => opt.MapFrom(src => src.DisplayName));
        }
    }
}
