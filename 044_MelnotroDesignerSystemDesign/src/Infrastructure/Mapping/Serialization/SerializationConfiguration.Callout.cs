/*
 * Registers AutoMapper maps that turn callouts, their sources and anchors into serialization data
 * and back. Line, font and arrow styles are written as ids through MappingHelper and the mapping
 * context, and read back by looking those ids up.
 */
using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.Services.Serialization; 

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization; 

public partial class SerializationConfiguration : MapperConfiguration
{
	private static void RegisterCallout( IMapperConfigurationExpression cfg )
	{
		// These maps have no custom members, so they rely on AutoMapper's matching by name.
		cfg.CreateMap<CalloutSource,CalloutSourceData>();
		cfg.CreateMap<CalloutAnchor,CalloutAnchorData>();

		// IncludeBase reuses the drawing item's member maps, so only callout members are
		// configured here.
		cfg.CreateMap<CalloutDocumentItem,CalloutDocumentItemData>()
			.IncludeBase<GraphicalObjects.Implementation.DrawingDocumentItem,DrawingDocumentItemData>()
			.ForMember( data => data.LineStyleId,
			opts => opts.MapFrom( (res, _, _, context) => MappingHelper.GetStyleId( context, StyleType.LineStyle, res?.LineStyle ) ) )
			.ForMember( data => data.FontStyleId,
			opts => opts.MapFrom( ( res, _, _, context ) => MappingHelper.GetStyleId( context, StyleType.FontStyle, res?.FontStyle ) ) )
			.ForMember( data => data.ArrowStyleId,
			opts => opts.MapFrom( ( res, _, _, context ) => MappingHelper.GetStyleId( context, StyleType.ArrowStyle, res?.ArrowStyle ) ) )
			.ForMember( data => data.Sources,
				opts => opts.Condition( i => i.Sources != null ) );

		cfg.CreateMap<CalloutSourceData,CalloutSource>()
			.IgnoreAllNullStructure();
		cfg.CreateMap<CalloutAnchorData,CalloutAnchor>()
			.IgnoreAllNullStructure();
		// Mirrors the save map, resolving stored ids back into style objects through the same
		// context.
		cfg.CreateMap<CalloutDocumentItemData,CalloutDocumentItem>()
			.IncludeBase<DrawingDocumentItemData,GraphicalObjects.Implementation.DrawingDocumentItem>()
			.IgnoreAllNullStructure()
			.ForMember( data => data.LineStyle, 
				opts => opts.MapFrom( (res, _, _, context) => MappingHelper.GetLineStyleById( context, res?.LineStyleId ) ) )
			.ForMember( data => data.FontStyle,
				opts => opts.MapFrom( ( res, _, _, context ) => MappingHelper.GetFontStyleById( context, res?.FontStyleId ) ) )
			.ForMember( data => data.ArrowStyle,
				opts => opts.MapFrom( ( res, _, _, context ) => MappingHelper.GeArrowStyleById( context, res?.ArrowStyleId ) ) )
			.ForMember( data => data.Sources,
				opts => opts.Condition( i => i.Sources != null ) );
	}
}
