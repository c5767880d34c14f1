/*
 * Exposes a group's identifier and its parent group, allowing a walk up the group tree.
 */
using Melnotro.GeometryMaker.GeometryItem;
using System;

namespace Melnotro.GeometryMaker
{
    public interface IGeometryItemsGroup
    {
        IGeometryItemsGroup Parent
        {
            get;
        }

        String GroupId
        {
            get;
        }
    }
}
