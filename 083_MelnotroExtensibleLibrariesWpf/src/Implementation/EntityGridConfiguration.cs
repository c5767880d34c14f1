/*
 * Holds one mapper for entity grids, configured with EntityGridMapingProfile and built on the
 * first read of Mapper. Lazy, in its default thread-safe mode, creates it once, and every caller
 * shares that instance.
 */
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;

using System;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  internal static class EntityGridConfiguration
  {
    public static IMapper Mapper => mapper.Value;

    private static IMapper CreateMapper()
    {
      return new AutoMapperWrapper(
        new AutoMapper.MapperConfiguration(
          config =>
          {
            config.AddProfile(new EntityGridMapingProfile());
          }));
    }

    private static Lazy<IMapper> mapper = new Lazy<IMapper>(CreateMapper);
  }
}
