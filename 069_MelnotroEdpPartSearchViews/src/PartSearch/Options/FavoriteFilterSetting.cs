/*
 * Immutable record pairing a group id with a timestamp; both values are set once by the
 * constructor and only read afterwards.
 */
using System;
using Melnotro.Edp.Search.Common.View.Models;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Options
{
    public sealed class FavoriteFilterSetting
    {
        public string GroupId { get; }
        public DateTime TimeStamp { get; }

        public FavoriteFilterSetting(string groupId, DateTime timeStamp)
        {
            GroupId = groupId;
            TimeStamp = timeStamp;
        }
    }
}
