using System.Collections.Generic;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class MapperProviderTests
    {
        public class LayerDto { public string Name { get; set; } public double Thickness { get; set; } }
        public class Layer { public string Name { get; set; } public double Thickness { get; set; } public string Material { get; set; } }

        private class Mappers : MapperProvider
        {
            public Mappers()
            {
                RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(c =>
                    c.CreateMap<LayerDto, Layer>().ForMember(l => l.Material, o => o.Ignore()))), "DtoToModel");
            }
        }

        [Fact]
        public void A_named_mapper_copies_onto_an_existing_object_and_an_unknown_name_is_refused()
        {
            IMapperProvider provider = new Mappers();
            var layer = new Layer { Name = "Old", Material = "FR-4" };

            var mapped = provider.GetMapper("DtoToModel").Map(new LayerDto { Name = "Core", Thickness = 0.2 }, layer);

            Assert.Same(layer, mapped);
            Assert.Equal(("Core", 0.2, "FR-4"), (layer.Name, layer.Thickness, layer.Material));
            Assert.Throws<KeyNotFoundException>(() => provider.GetMapper("ModelToDto"));
        }
    }
}
