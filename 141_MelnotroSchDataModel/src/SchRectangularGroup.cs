/*
 * Adds width and height, kept in the shared data object, to a parametrized group and derives its
 * bounding rectangle from them.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;

public abstract class SchRectangularGroup : SchParametrizedGroup, ISch_RectangularGroup, IRectangularGroup
{
    private SchDataRectangularGroup DataObject { get; }

    protected SchRectangularGroup(SchDataRectangularGroup dataObject) : base(dataObject)
    {
        // A null argument falls back to the base container's data object, cast to this type.
        DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataRectangularGroup;
    }

    public virtual void SetState_XSize(int value)
    {
        DataObject.SetXSize(value);
    }

    public virtual void SetState_YSize(int value)
    {
        DataObject.SetYSize(value);
    }

    public virtual int GetState_XSize()
    {
        return DataObject.GetXSize();
    }

    public virtual int GetState_YSize()
    {
        return DataObject.GetYSize();
    }

    public override bool CanDragWires()
    {
        return true;
    }

    /// <summary>
    /// Location is the top-left corner and Y grows upward: location (100, 200) with sizes 50 and 30
    /// gives Left 100, Right 150, Top 200, Bottom 170. Sizes are read from the data object
    /// directly, so overridden size getters don't change this rectangle.
    /// </summary>
    public override Basic.TCoordRect GetState_OwnBoundingRectangle()
    {
        var location = GetState_Location();

        return new Basic.TCoordRect
        {
            Left = location.X,
            Right = location.X + DataObject.GetXSize(),
            Top = location.Y,
            Bottom = location.Y - DataObject.GetYSize()
        };
    }
}
