/*
 * Provides the shared property set for schematic graphical objects: location, colour, area colour
 * and graphical lock. Concrete comparers such as the ellipse comparer extend it and call this
 * registration first.
 */
namespace TeldeZa.Sch.Comparer
{
	using TeldeZa.Contracts;
	using TeldeZa.Contracts.Implementation;
	using TeldeZa.Contracts.Matching;
	using TeldeZa.Contracts.Reporting;
	using Rt_Basic;
	using Rt_Schematic;
	using rt_basic;

	internal abstract class SchGraphicalObjectComparer<TObj> : SchBasicContainerComparer<TObj>
		where TObj : ISch_GraphicalObject
    {
        public SchGraphicalObjectComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Location uses a dedicated LocationPropertyComparer with a TLocation converter from
            // ConvertersProvider; its getter ignores the userRepresentation argument.
            RegisterProperty<TLocation>(new LocationPropertyComparer<TObj>("Location", Context, (obj, userRepresentation) => obj.GetState_Location(), ConvertersProvider.GetConverter<TLocation>()));
            RegisterProperty<uint>("Color", obj => obj.GetState_Color());
            RegisterProperty<uint>("AreaColor", obj => obj.GetState_AreaColor());
            // The property named Locked reads GetState_GraphicallyLocked.
            RegisterProperty<bool>("Locked", obj => obj.GetState_GraphicallyLocked());
        }
    }
}
