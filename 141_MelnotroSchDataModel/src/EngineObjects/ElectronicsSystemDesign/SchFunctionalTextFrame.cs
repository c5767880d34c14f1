/*
 * Extends a text frame with functional-diagram state read from its SchDataFunctionalTextFrame:
 * vertical alignment, a hidden flag, and whether a key component is attached. Objects are built
 * through Create, which runs Init after construction; CreateInstance routes through Create too.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign;

public class SchFunctionalTextFrame : SchTextFrame, ISch_FunctionalTextFrame
{
    public SchDataFunctionalTextFrame DataObject => GetDataObject() as SchDataFunctionalTextFrame;
    
    protected SchFunctionalTextFrame(SchDataFunctionalTextFrame dataObject) : base(dataObject)
    {
    }

    public static SchFunctionalTextFrame Create(SchDataFunctionalTextFrame dataObject)
    {
        var functionalTextFrame = new SchFunctionalTextFrame(dataObject);
        functionalTextFrame.Init();
        
        return functionalTextFrame;
    }
    
    protected override SchBasicContainer CreateInstance(object dataObject)
    {
        return Create(dataObject as SchDataFunctionalTextFrame);
    }
    #region ISch_FunctionalTextFrame Members

    public override TObjectId GetState_ObjectId() => TObjectId.eFunctionalTextFrame;

    public TVerticalAlign GetState_VerticalAlignment() => DataObject.VerticalAlignment;

    public bool GetState_IsHidden() => DataObject.IsHidden;

    #endregion

    /// <summary>
    /// True exactly when the data object's KeyComponent reference is set, whatever it points to.
    /// </summary>
    public bool RepresentsKeyComponent() => DataObject.KeyComponent != null;
}
