using Rt_EDMS;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes
{
    /// <summary>The number of levels of a revision naming scheme (one to three).</summary>
    public enum RevisionDepth
    {
        RevisionDepthOne,
        RevisionDepthTwo,
        RevisionDepthThree,
    }

    /// <summary>The level of a group of revisions in the lifecycle view.</summary>
    public enum TRevisionLevel
    {
        Major,
    }

    /// <summary>
    /// An item's revision naming scheme as the lifecycle view shows it: its GUID, name and depth.
    /// </summary>
    public class RevisionScheme
    {
        public string GUID { get; private set; }

        public string HRID { get; private set; }

        public RevisionDepth SchemeDepth { get; private set; }

        public void Clear()
        {
            GUID = null;
            HRID = null;
            SchemeDepth = RevisionDepth.RevisionDepthOne;
        }

        /// <summary>False for no scheme or one whose levels are not one to three.</summary>
        public bool SetStateFromObject(IULB_RevisionNamingScheme scheme)
        {
            Clear();
            if (scheme == null)
                return false;
            var levels = scheme.GetLevelCount();
            if (levels < 1 || levels > 3)
                return false;
            GUID = scheme.GetGUID();
            HRID = scheme.GetHRID();
            SchemeDepth = (RevisionDepth)(levels - 1);
            return true;
        }
    }
}
