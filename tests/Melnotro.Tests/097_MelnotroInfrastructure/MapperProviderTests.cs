/*
 * Checks the mapping layer. A MapperProvider subclass registers an AutoMapper-backed mapper under
 * a name, and GetMapper looks it up by that name. Map with a destination fills the given object
 * rather than creating one. The second test checks the extensions IgnoreWellKnown and
 * ConstructionWithMappingIsNotAllowed on a map whose types both have an Error member, the
 * destination's coming from IDataErrorInfo.
 */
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
                // Material is ignored, so a copy leaves the destination's Material untouched; the
                // test expects FR-4 to remain.
                RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(c =>
                    c.CreateMap<LayerDto, Layer>().ForMember(l => l.Material, o => o.Ignore()))), "DtoToModel");
            }
        }

        [Fact]
        public void A_named_mapper_copies_onto_an_existing_object_and_an_unknown_name_is_refused()
        {
            IMapperProvider provider = new Mappers();
            var layer = new Layer { Name = "Old", Material = "FR-4" };

            // Passing an existing layer makes Map write into it and return that same instance.
            var mapped = provider.GetMapper("DtoToModel").Map(new LayerDto { Name = "Core", Thickness = 0.2 }, layer);

            Assert.Same(layer, mapped);
            Assert.Equal(("Core", 0.2, "FR-4"), (layer.Name, layer.Thickness, layer.Material));
            // Only DtoToModel was registered; any other name throws KeyNotFoundException rather
            // than returning null.
            Assert.Throws<KeyNotFoundException>(() => provider.GetMapper("ModelToDto"));
        }

        public class StackDto { public string Name { get; set; } public string Error { get; set; } }
        public class Stack : Melnotro.Infrastructure.Data.ObservableObject, System.ComponentModel.IDataErrorInfo
        {
            public string Name { get; set; }
            /// <summary>
            /// Error is get-only with a fixed value, so after mapping it shows whether the DTO's
            /// Error value reached the model.
            /// </summary>
            public string Error => "kept";
            public string this[string columnName] => null;
        }

        [Fact]
        public void Well_known_members_stay_out_of_a_map_and_a_fill_only_map_refuses_to_construct()
        {
            var configuration = new AutoMapper.MapperConfiguration(c =>
                c.CreateMap<StackDto, Stack>(AutoMapper.MemberList.Source).IgnoreWellKnown().ConstructionWithMappingIsNotAllowed());
            configuration.AssertConfigurationIsValid();
            var mapper = configuration.CreateMapper();
            var stack = new Stack();

            mapper.Map(new StackDto { Name = "Rigid", Error = "x" }, stack);

            Assert.Equal(("Rigid", "kept"), (stack.Name, stack.Error));
            // A map that forbids construction refuses to create a new Stack; it can only fill an
            // existing one.
            Assert.ThrowsAny<System.Exception>(() => mapper.Map<Stack>(new StackDto()));
        }
    }
}
