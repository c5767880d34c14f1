/*
 * Builds an AutoMapper configuration in which each document-default and primitive-default type
 * maps onto its own type, so mapping an instance yields a copy of it. The constructor hands the
 * static setup method to the base configuration, which runs it during construction. All maps use
 * AutoMapper's default member copying, except for linked properties, which begin from the source's
 * own clone.
 */
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.PrimitiveDefaults
{
	public class PrimitiveDefaultsConfiguration : MapperConfiguration
	{
		public PrimitiveDefaultsConfiguration() : base(ConfigurationPrimitiveDefaultsDrawingItem)
		{
		}

		private static void ConfigurationPrimitiveDefaultsDrawingItem(IMapperConfigurationExpression cfg)
		{
			cfg.CreateMap<DocumentDefault, DocumentDefault>();
			// The destination starts as the object returned by the source's Clone, rather than a
			// new instance; member mapping then proceeds on that object.
			cfg.CreateMap<PrimitiveDefaultLinkedProperty, PrimitiveDefaultLinkedProperty>()
			   .ConstructUsing(source => source.Clone());

			cfg.CreateMap<PrimitiveDefaultModule, PrimitiveDefaultModule>();
			cfg.CreateMap<PrimitiveDefaultModuleEntry, PrimitiveDefaultModuleEntry>();
			cfg.CreateMap<PrimitiveDefaultDirectConnection, PrimitiveDefaultDirectConnection>();
			cfg.CreateMap<PrimitiveDefaultCableConnection, PrimitiveDefaultCableConnection>();
			cfg.CreateMap<PrimitiveDefaultWireConnection, PrimitiveDefaultWireConnection>();
			cfg.CreateMap<PrimitiveDefaultHarnessConnection, PrimitiveDefaultHarnessConnection>();

			cfg.CreateMap<PrimitiveDefaultLine, PrimitiveDefaultLine>();
			cfg.CreateMap<PrimitiveDefaultCircle, PrimitiveDefaultCircle>();
			cfg.CreateMap<PrimitiveDefaultRectangle, PrimitiveDefaultRectangle>();
			cfg.CreateMap<PrimitiveDefaultPicture, PrimitiveDefaultPicture>();
			cfg.CreateMap<PrimitiveDefaultText, PrimitiveDefaultText>();
			cfg.CreateMap<PrimitiveDefaultNote, PrimitiveDefaultNote>();
			cfg.CreateMap<PrimitiveDefaultArc, PrimitiveDefaultArc>();
			cfg.CreateMap<PrimitiveDefaultRegion, PrimitiveDefaultRegion>();
		}
	}
}
