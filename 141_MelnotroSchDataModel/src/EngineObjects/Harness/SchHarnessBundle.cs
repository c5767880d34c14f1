/*
 * Wraps a harness bundle data object as a parametrized wire that carries its own length parameter
 * as one of its field objects. The length is kept as whole-number text in that parameter. Drawn
 * length, the manual-length and break-symbol flags, and the connection point ids at both end
 * vertices live on the data object. Redrawing the bundle also redraws the first-level connection
 * points and coverings tied to it. Importing older drawings moves the designator and comment,
 * converts legacy length parameters and sets default flags, and a completed placement resets the
 * length state.
 */
#nullable enable
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using rt_basic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Events.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using rt_service;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness;

public class SchHarnessBundle 
    : SchParametrizedWire, ISch_HarnessBundle, SCHInterfaces.ISchHarnessBundle
{
    protected SchHarnessBundle(SchDataHarnessBundle dataObject) : base(dataObject)
    {
        DataObject = dataObject ?? (SchDataHarnessBundle)((SchContainer)this).DataObject;
        // Reuses the wrapper that already owns the length parameter's data when it is a
        // SchHarnessParameterLength, so that data object does not get a second wrapper; otherwise
        // a new one is created. The ! assumes the data object always returns a length parameter.
        lengthParameter = DataObject.GetLengthParameter()!.GetOwner() as SchHarnessParameterLength
            ?? SchHarnessParameterLength.Create((SchDataParameter)DataObject.GetLengthParameter()!);
    }

    private SchDataHarnessBundle DataObject { get; }

    readonly SchHarnessParameterLength lengthParameter;


    /// <summary>
    /// Init runs only after the constructor has set DataObject and lengthParameter, and instances
    /// made by CreateInstance pass through here too.
    /// </summary>
    public static SchHarnessBundle Create(SchDataHarnessBundle dataObject)
    {
        var schBundle = new SchHarnessBundle(dataObject);
        schBundle.Init();
        return schBundle;
    }

    public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        base.SetState_Default(unit, isNewObject, byDataObject);

        if (byDataObject)
        {
            // When restoring from a data object whose designator's data already has an owner
            // container, the field objects are left unchanged and their owner container is not set
            // again.
            if(GetState_Designator() is IDataObjectOwner designatorOwner
                && designatorOwner.GetDataObject()?.GetOwnerContainer() != null)
                return;
            SetOwnerContainerForFieldObjects();
        }
        else
        {
            // A new bundle gets a fresh length parameter named "Length" that is attached to this
            // owner, then placed on the wire if its autoposition is on.
            lengthParameter.SetState_Default(unit, false, false);
            lengthParameter.SetState_Name("Length");
            SetOwnerContainerForFieldObjects();
            ResetLengthParameterPosition();
        }
    }

    public void ResetLengthParameterPosition()
    {
        if (!lengthParameter.GetState_Autoposition()) {
            return;
        }

        // Places the parameter at parameter 0.25 along the wire, unrotated, with its font
        // refreshed for that orientation.
        TLocation lengthParameterLocation = ParametrizedWireUtils.GetParameterizedLocationOnWire(this, 0.25);
        lengthParameter.MoveToXY(lengthParameterLocation.X, lengthParameterLocation.Y);
        lengthParameter.SetState_Orientation(TRotationBy90.eRotate0);
        lengthParameter.UpDateFontFromOrientation();
    }

    protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
    {
        base.GetFieldObjects(list);
        // Added after the base fields, so the length parameter is handled as one of this bundle's
        // field objects.
        list.Add(lengthParameter);
    }

    protected override SchBasicContainer? CreateInstance(object? dataObject)
    {
        // A data object of another type casts to null, and the constructor then falls back to the
        // base class's DataObject.
        return Create(dataObject as SchDataHarnessBundle);
    }

    public override TObjectId GetState_ObjectId()
    {
        return TObjectId.eHarnessBundle;
    }

    // ISch_HarnessBundle Implementation
    public void SetState_Length(long length)
    {
        // The length exists only as the parameter's text, so 1500 is stored as "1500".
        lengthParameter.DataObject.SetText(length.ToString());
    }

    public long GetState_Length()
    {
        // Text that is not a whole number, such as "12.5", reads as 0, so a real length of 0
        // cannot be told apart from unparsable text.
        if (Int64.TryParse(lengthParameter.DataObject.GetText(), out long result))
        {
            return result;
        }
        return 0;
    }

    public long GetState_DrawnLength()
    {
        return DataObject.DrawnLength;
    }

    public void SetState_IsLengthSetManually(bool isLengthSetManually)
    {
        DataObject.IsLengthSetManually = isLengthSetManually;
    }

    public bool GetState_IsLengthSetManually()
    {
        return DataObject.IsLengthSetManually;
    }

    public void SetState_ShowBreakSymbol(bool showBreakSymbol)
    {
        DataObject.ShowBreakSymbol = showBreakSymbol;
    }

    public bool GetState_ShowBreakSymbol()
    {
        return DataObject.ShowBreakSymbol;
    }

    public ISch_Parameter GetState_SchLength()
    {
        return lengthParameter;
    }

    public void HighlightBundle(uint highlightColorBgr)
    {
        IsHighlighted = true;
        // The incoming color is in BGR order; it is converted to RGB and given alpha 255 (fully
        // opaque) before it is used as the highlight color.
        CustomHighlightColor = highlightColorBgr.BgrToRgb().WithAlpha(255u);
        UseCustomHighlightColor = true;

        // Goes through the override below, so attached connection points and coverings are redrawn
        // too.
        GraphicallyInvalidate();
    }

    public void RemoveHighlight()
    {
        // Turns off the custom color but leaves CustomHighlightColor as it is; the next
        // HighlightBundle overwrites it.
        UseCustomHighlightColor = false;
        IsHighlighted = false;
        GraphicallyInvalidate();
    }

    public string GetState_EndVertex1ConnectedConnectionPointUniqueId()
    {
        return DataObject.EndVertex1ConnectedConnectionPointUniqueId;
    }

    public bool GetState_IsEndVertex1ConnectedToAnyConnectionPoint()
    {
        return DataObject.IsEndVertex1ConnectedToAnyConnectionPoint();
    }

    public string GetState_EndVertex2ConnectedConnectionPointUniqueId()
    {
        return DataObject.EndVertex2ConnectedConnectionPointUniqueId;
    }

    public bool GetState_IsEndVertex2ConnectedToAnyConnectionPoint()
    {
        return DataObject.IsEndVertex2ConnectedToAnyConnectionPoint();
    }

    public override void GraphicallyInvalidate()
    {
        base.GraphicallyInvalidate();
        // Redraws the bundle first, then its end-vertex connection points, then the coverings that
        // include it.
        InvalidateConnectionPoints();
        InvalidateLayoutCoverings();
    }

    private void InvalidateConnectionPoints()
    {
        // Only first-level objects of the owner document are scanned, so connection points nested
        // deeper are not refreshed.
        var connectionPoints = SchIterator
            .GetObjects<ISchHarnessLayoutConnectionPoint>(GetOwnerDocumentExt(), TLookupDepth.eLookupFirstLevel,
                TObjectId.eHarnessLayoutConnectionPoint);

        foreach (var connectionPoint in connectionPoints)
        {
            var connectionPointUniqueId = connectionPoint.GetState_UniqueId();
            
            // Ids are compared ordinally and case-sensitively here, unlike the case-insensitive
            // covering check below; a point that matches either end vertex is redrawn.
            if (string.Equals(connectionPointUniqueId, GetState_EndVertex1ConnectedConnectionPointUniqueId())
                || string.Equals(connectionPointUniqueId, GetState_EndVertex2ConnectedConnectionPointUniqueId()))
            {
                connectionPoint.GraphicallyInvalidate();
            }
        }
    }

    private void InvalidateLayoutCoverings()
    {
        var layoutCoverings = SchIterator
            .GetObjects<ISchHarnessLayoutCovering>(GetOwnerDocumentExt(), TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessCovering);

        foreach (var layoutCovering in layoutCoverings)
        {
            // A covering is skipped when its data is not a layout covering or when none of its
            // covered items has this bundle's unique id (ignoring case). A covering with no
            // covered items is also skipped, because All returns true on an empty list.
            if (layoutCovering.GetSchDataObject() is not ISchDataHarnessLayoutCovering schDataLayoutCovering
                || schDataLayoutCovering.CoveredItems.All(i => !i.GetState_UniqueId().Equals(GetState_UniqueId(),
                    StringComparison.OrdinalIgnoreCase)))
            {
                continue;
            }

            layoutCovering.GraphicallyInvalidate();
        }
    }

    public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
    {
        base.HandleAfterImportEvent(schDataEvent);

        // The fix-ups run only when the import event reports RAD19_0; other versions get only the
        // base handling.
        if (schDataEvent.GetVersion() == TFileFormatVersion.RAD19_0)
        {
            if (GetDocument().IsHarnessLayoutDrawingOlderThan(HarnessObjectVersion.VERSION_8))
            {
                // For drawings older than VERSION_8, the designator and the comment are both moved
                // to the middle of the wire and set unrotated. The comment's Y is reduced by its
                // own YSize so the two do not sit on one point.
                TLocation location = ParametrizedWireUtils.GetLocationInTheMiddleOfWire(this);

                if (GetState_Designator() is SchDesignator designator)
                {
                    designator.MoveToXY(location.X, location.Y);
                    designator.SetState_Orientation(TRotationBy90.eRotate0);
                    designator.UpDateFontFromOrientation();
                }

                if (GetState_Comment() is SchParameter comment)
                {
                    comment.MoveToXY(location.X, location.Y - comment.GetState_YSize());
                    comment.SetState_Orientation(TRotationBy90.eRotate0);
                    comment.UpDateFontFromOrientation();
                }
            }

            // Runs for every RAD19_0 import, whether or not the VERSION_8 fix-up above applied.
            HandleLengthParameterAfterImport();
        }
    }

    private void HandleLengthParameterAfterImport()
    {
        // Drawings older than VERSION_11 have their length converted and the parameter renamed
        // "Length". Drawings older than VERSION_15 are marked as having a manually set length and
        // no break symbol.
        if (GetDocument().IsHarnessLayoutDrawingOlderThan(HarnessObjectVersion.VERSION_11))
        {
            ConvertFromOldLength();
            lengthParameter.SetState_Name("Length");
        }

        if (GetDocument().IsHarnessLayoutDrawingOlderThan(HarnessObjectVersion.VERSION_15))
        {
            SetState_IsLengthSetManually(true);
            SetState_ShowBreakSymbol(false);
        }
    }

    private void ConvertFromOldLength()
    {
        // Collects the wrappers of every parameter named "Length"; an owner that is not an
        // ISchParameter becomes null in the list.
        var parameters = DataObject.GetParametersByName("Length")
            .Select(param => param.GetOwner() as ISchParameter).ToList();
        
        if (parameters.IsEmpty()) {
            return;
        }

        // The first entry that is not the dedicated length parameter is treated as the legacy
        // length.
        var firstParameter = parameters.FirstOrDefault(p => p is not SchHarnessParameterLength);

        if (firstParameter != null)
        {
            // Non-integer text leaves everything as it is: nothing is copied, nothing is removed
            // and OldLengthValue is not used.
            if (!Int32.TryParse(firstParameter.GetState_Text(), out int length)) {
                return;
            }

            // Copies the legacy parameter's state into lengthParameter. The scaled text is written
            // afterwards, so it is the text the length parameter ends up holding.
            firstParameter.I_CopyTo_ForgetOriginal(lengthParameter);
            // The product is computed in long, so large values do not overflow.
            long scaledLength = length * 1000000L;
            // For example, legacy text "25" becomes "25000000".
            lengthParameter.DataObject.SetText(scaledLength.ToString());

            // The legacy parameter is removed so it no longer sits beside the dedicated length
            // parameter.
            RemoveParameter(firstParameter);
            return;
        }

        // When no usable legacy parameter object is found, the length comes from the data object's
        // OldLengthValue instead.
        DataObject.Length = DataObject.OldLengthValue;

        // Repositions only when the parameter's save index is nonzero, and even then only if its
        // autoposition is on.
        if (lengthParameter.GetState_IndexInSheetForSave() != 0) {
            ResetLengthParameterPosition();
        }
    }

    public override void ClearScrapCompileChanges()
    {
        // Both end-vertex connection ids are cleared before the base clearing runs.
        DataObject.EndVertex1ConnectedConnectionPointUniqueId = string.Empty;
        DataObject.EndVertex2ConnectedConnectionPointUniqueId = string.Empty;

        base.ClearScrapCompileChanges();
    }

    public override void AfterPlacing(bool cancelled)
    {
        base.AfterPlacing(cancelled);
        
        // A cancelled placement keeps its values. A completed one starts with length 0, drawn
        // length 0 and both flags off.
        if (!cancelled)
        {
            RestoreProperties();
        }
    }

    private void RestoreProperties()
    {
        // Writes "0" as the length parameter's text.
        SetState_Length(0);
        DataObject.DrawnLength = 0;
        SetState_IsLengthSetManually(false);
        SetState_ShowBreakSymbol(false);
    }
}
