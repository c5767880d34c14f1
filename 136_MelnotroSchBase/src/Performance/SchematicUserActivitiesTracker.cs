using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Tracks placing and modifying objects by object kind; a start inside a running one is not
    /// counted again.
    /// </summary>
    public class SchematicUserActivitiesTracker : ISchematicUserActivitiesTracker
    {
        private const string Scope = "SCH.UserActivities";
        private int? objectId;

        public bool PlaceModifyStart(int argObjectId)
        {
            if (objectId.HasValue)
                return false;
            objectId = argObjectId;
            return true;
        }

        public void PlaceModifyEnd()
        {
            if (!objectId.HasValue)
                return;
            AnalyticsUtils.TrackFeature(Scope, "PlaceModify." + objectId.Value);
            objectId = null;
        }
    }
}
