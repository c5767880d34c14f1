/*
 * Base for AutoMapper value resolvers that turn template primitives into drawing items and need
 * template coordinates in drawing units. Subclasses implement Resolve and call
 * GetCoordinateConverter with the context. That call reads the SheetTemplate from the context
 * items, takes its measurement system, and returns either MmsToPoints or MilsToPoints.
 */
using AutoMapper;
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.Templates;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public abstract class BaseTemplateResolver<TSource, TDestination, TDestMember> : IValueResolver<TSource, TDestination, TDestMember>
    {
        public abstract TDestMember Resolve(TSource source, TDestination destination, TDestMember destMember, ResolutionContext context);

        protected Func<double, double> GetCoordinateConverter(TemplateMeasurementSystem measurementSystem)
        {
            // MmsToPoints is the default. Only Imperial switches to MilsToPoints, so every other
            // system value is converted as MmsToPoints.
            var convertCoordinateToDwgUnits = new Func<double, double>(v => MeasurementUnitsHelper.MmsToPoints(v));

            if (measurementSystem == TemplateMeasurementSystem.Imperial)
            {
                convertCoordinateToDwgUnits = v => MeasurementUnitsHelper.MilsToPoints(v);
            }

            return convertCoordinateToDwgUnits;
        }

        private TemplateMeasurementSystem GetMeasurementSystem(ResolutionContext context)
        {
            var sheetTemplate = GetSheetTemplate(context);
            // A missing template, missing properties or missing measurement system all become the
            // enum's default value, which then takes the same Imperial check.
            var options = sheetTemplate?.Properties?.MeasurementSystem;
            return options.GetValueOrDefault();
        }

        /// <summary>
        /// The mapping call must place the template in the context items under this exact key
        /// before any resolver runs.
        /// </summary>
        protected SheetTemplate GetSheetTemplate(ResolutionContext context) { return context.GetItem<SheetTemplate>("SheetTemplate"); }

        protected Func<double, double> GetCoordinateConverter(ResolutionContext context)
        {
            var measurementSystem = GetMeasurementSystem(context);
            return GetCoordinateConverter(measurementSystem);
        }
    }
}
