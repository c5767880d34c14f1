/*
 * Implements the schematic no-ERC marker by wrapping a SchDataNoERC data object, forwarding most
 * getters and setters to it. The suppress-all flag overrides what the error-kind and
 * connection-pair getters report, and leaves the stored values untouched. Instances are built
 * through Create, which runs Init after the constructor, and CreateInstance routes generic cloning
 * to Create. SetFromParameters turns user string parameters into data-object settings. The
 * bounding box, popup text, mirroring and rotation are all derived from the stored symbol,
 * orientation and suppression state.
 */
using System;
using System.Collections.Generic;
using SCHInterfaces;
using Rt_Schematic;
using RT_Workspace;
using RT_SchDataModel;
using rt_basic;
using Basic;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using RT_SafeInterfaceList;
using Melnotro.Edp.Classes.StringParameters;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchNoErc : SchGraphicalObject, ISch_NoERC
    {
        /// <summary>
        /// Typed view of the data object, kept next to the base class's untyped one so the no-ERC
        /// setters and getters can be called directly.
        /// </summary>
        private SchDataNoERC DataObject { get; }

        protected SchNoErc(SchDataNoERC dataObject) : base(dataObject)
        {
            // When the argument is null, falls back to the base class's data object; the as-cast
            // gives null if that object is not a SchDataNoERC.
            DataObject = dataObject ?? base.DataObject as SchDataNoERC;
        }

        public static SchNoErc Create(SchDataNoERC dataObject)
        {
            SchNoErc o = new SchNoErc(dataObject);
            // Init calls overridable state setup, so it runs only after construction completes;
            // Create is the path that does both in order.
            o.Init();
            return o;
        }

        //This method has to be overriden to forward the call to the specific Create() method
        protected override SchBasicContainer CreateInstance(Object dataObject)
        {
            // The as-cast turns any other type into null, which sends the constructor to its
            // base.DataObject fallback.
            return Create(dataObject as SchDataNoERC);
        }

        //This method can be overriden in subclasses to do any initialization that would normally be done in the constructor
        //This method has to be called explicitly, after instantiation of the class, to run it
        protected override void Init()
        {
            base.Init();
            // Puts the object into its default state using the default unit system, passing along
            // whether the data object created it.
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        //This method has to be overriden to set the state from user specifed parameters
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            //Call base class method first
            bool ret = base.SetFromParameters(parameters);

            // Each Process result is OR-ed in, so the method returns true if the base call or any
            // parameter handler reported true; Orientation arrives as an integer and is cast
            // straight to TRotationBy90.
            ret |= ParameterUtils.Process(parameters, "Orientation", (int v) => DataObject.SetOrientation((TRotationBy90)v));
            ret |= ParameterUtils.Process(parameters, "Symbol", (string v) => DataObject.SetSymbol(RtSchematicExt.GetNoErcSymbolFromString(v)));
            // Any value other than "false", compared case-insensitively, counts as true: "FALSE"
            // gives false, while "no" or "0" give true.
            ret |= ParameterUtils.Process(parameters, "IsActive", (string v) => DataObject.SetIsActive(!"false".Equals(v, System.StringComparison.OrdinalIgnoreCase)));
            ret |= ParameterUtils.Process(parameters, "SuppressAll", (string v) => DataObject.SetSuppressAll(!"false".Equals(v, System.StringComparison.OrdinalIgnoreCase)));

            ret |= ParameterUtils.Process(parameters, "ErrorKindSetToSuppress", (string v) =>
            {
                var errorKindSet = Melnotro.Sch.Base.Utils.BasicTypes.GetErrorKindSetFromString(v);
                // The setter takes the set by ref, so the parsed value needs a local variable.
                DataObject.SetErrorKindSetToSuppress(ref errorKindSet);
            });

            // Imports into the array the data object already holds rather than assigning a new
            // one.
            ret |= ParameterUtils.Process(parameters, "ConnectionPairsToSuppress", (string v) => DataObject.GetConnectionPairsToSuppress().ImportFromString(v));

            // When the Repeat parameter is present, the result is forced to false whatever the
            // earlier handlers returned.
            if (ParameterUtils.Process(parameters, "Repeat")) //The logic needs to run again after the initially drawn item is placed
            {
                ret = false;
            }

            return ret;
        }

        //ISch_NoERC
        public void SetConnectionPairsToSuppress(ISchDataConnectionPairArray value)
        {
            // Goes through Assign on the array the data object owns instead of swapping in the
            // caller's reference.
            DataObject.GetConnectionPairsToSuppress().Assign(value);
        }

        public void SetErrorKindSetToSuppress(ref TErrorKindSet errorKindSet)
        {
            DataObject.SetErrorKindSetToSuppress(ref errorKindSet);
        }

        public void SetIsActive(bool isActive)
        {
            DataObject.SetIsActive(isActive);
        }

        public void SetOrientation(TRotationBy90 rotationBy90)
        {
            DataObject.SetOrientation(rotationBy90);
        }

        public void SetStrConnectionPairsToSuppress(string strConnectionPairsToSuppress)
        {
            // A null string is treated as empty before import.
            DataObject.GetConnectionPairsToSuppress().ImportFromString(strConnectionPairsToSuppress ?? string.Empty);
        }

        public void SetStrErrorKindSetToSuppress(string strErrorKindSet)
        {
            // Null is parsed as an empty string, and the parsed set goes through the same path as
            // the typed setter.
            var errorKindSet = Melnotro.Sch.Base.Utils.BasicTypes.GetErrorKindSetFromString(strErrorKindSet ?? string.Empty);
            SetErrorKindSetToSuppress(ref errorKindSet);
        }

        public void SetSuppressAll(bool suppressAll)
        {
            DataObject.SetSuppressAll(suppressAll);
        }

        public void SetSymbol(TNoERCSymbol symbol)
        {
            DataObject.SetSymbol(symbol);
        }

        public ISchDataConnectionPairArray GetConnectionPairsToSuppress()
        {
            // The stored array is returned directly unless suppress-all is set.
            ISchDataConnectionPairArray connectionPairsToSuppress = DataObject.GetConnectionPairsToSuppress();
            if (DataObject.GetSuppressAll())
            {
                // Under suppress-all a fresh array with every pair set is returned, so edits made
                // to it by a caller do not reach the stored array.
                connectionPairsToSuppress = connectionPairsToSuppress.CreateNew();
                connectionPairsToSuppress.SetValueToAll(true);
            }
            return connectionPairsToSuppress;
        }

        public TErrorKindSet GetErrorKindSetToSuppress()
        {
            if (DataObject.GetSuppressAll())
            {
                // Under suppress-all the stored set is ignored and every suppressable kind is
                // reported.
                return GetSuppressableErrors();
            }
            return DataObject.GetErrorKindSetToSuppress();
        }

        public bool GetIsActive()
        {
            return DataObject.GetIsActive();
        }

        public TRotationBy90 GetOrientation()
        {
            return DataObject.GetOrientation();
        }

        public string GetStrConnectionPairsToSuppress()
        {
            // Exports the effective pairs, so under suppress-all the string lists every pair.
            return GetConnectionPairsToSuppress().ExportToString();
        }

        public string GetStrErrorKindSetToSuppress()
        {
            return Melnotro.Sch.Base.Utils.BasicTypes.GetStringFromErrorKindSet(GetErrorKindSetToSuppress());
        }

        public string GetStrSuppressableErrors()
        {
            return Melnotro.Sch.Base.Utils.BasicTypes.GetStringFromErrorKindSet(GetSuppressableErrors());
        }

        public bool GetSuppressAll()
        {
            return DataObject.GetSuppressAll();
        }

        public TErrorKindSet GetSuppressableErrors()
        {
            TErrorKindSet errorKindSetRemoved = new TErrorKindSet(RT_Workspace.Consts.cErrorKindSetRemoved);
            // Suppressable kinds are the can-suppress constant set minus the removed constant set.
            return ErrorKindSetUtils.Subtract(new TErrorKindSet(RT_Workspace.Consts.cErrorKindSetCanSuppress), errorKindSetRemoved);
        }

        public TNoERCSymbol GetSymbol()
        {
            return DataObject.GetSymbol();
        }

        public void RemoveErrorKindSetToSuppress(string errorKind)
        {
            // Starts from the stored set rather than the suppress-all view, so removal never
            // expands the stored set.
            TErrorKindSet errorKindSetToSuppress = DataObject.GetErrorKindSetToSuppress();
            TErrorKindSet s = Melnotro.Sch.Base.Utils.BasicTypes.GetErrorKindSetFromString(errorKind ?? string.Empty);
            var errorKindSet = ErrorKindSetUtils.Subtract(errorKindSetToSuppress, s);
            DataObject.SetErrorKindSetToSuppress(ref errorKindSet);
        }

        public void RemoveConnectionPairSetToSuppress(string connPair)
        {
            // Clears the named pair by importing it with the value false.
            DataObject.GetConnectionPairsToSuppress().ImportValueFromString(connPair ?? string.Empty, false);
        }

        //ISch_BasicContainer
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eNoERC;
        }

        //ISch_BasicContainer
        public override string GetState_IdentifierString()
        {
            return string.Empty;
        }

        //ISch_BasicContainer
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            TCoordRect rect = new TCoordRect();
            var location = GetState_Location();
            // Half-length for the current symbol, used both as the size and as the offset for some
            // symbols.
            var size = Rt_Schematic.Consts.cNoERCSymbolHalfLengths[DataObject.GetSymbol()];
            switch (DataObject.GetSymbol())
            {
                case TNoERCSymbol.eCross:
                case TNoERCSymbol.eBox:
                case TNoERCSymbol.eNoERCSymbolTriangle:
                    // Cross, box and triangle are laid out with zero offsets from the location.
                    rect = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(location, size, 0, 0);
                    break;
                case TNoERCSymbol.eCircle:
                    // The circle is offset by its half-length in both offset arguments.
                    rect = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(location, size, size, size);
                    break;
                case TNoERCSymbol.ePlus:
                    // The plus is offset by its half-length in the first offset argument only.
                    rect = GeometryUtils.RectNoRotationFromHalfLengthAndOffset(location, size, size, 0);
                    break;
            }
            // Any symbol not listed leaves rect as a default TCoordRect; the result is rotated
            // around the location by the stored orientation.
            return GeometryUtils.RectRotatedFromRectAroundHotspot(location, rect, DataObject.GetOrientation());
        }

        //ISch_BasicContainer
        public override string GetState_PopupString()
        {
            string basePopupString = base.GetState_PopupString();
            string popupString = string.Empty;

            // The stored flag is read here, so the message reflects suppress-all rather than the
            // expanded sets.
            if (DataObject.GetSuppressAll())
            {
                popupString = "Suppressing all violation types";
            }
            else
            {
                //The popup only shows the first
                int countErrorKindSet = CountErrorKindSet(DataObject.GetErrorKindSetToSuppress());
                int countConnectionPairs = DataObject.GetConnectionPairsToSuppress().ConnectedCount();

                // Error kinds take precedence over pairs: only one item is named, and its counter
                // is decremented so the trailing text counts only what was not named.
                if (countErrorKindSet > 0)
                {
                    var v = GetErrorKindFirstInSet();
                    if (v != null)
                    {
                        // With three kinds and two pairs this yields "Suppressing "X", 2 more
                        // violation types and 2 more connection pairs".
                        popupString = $"Suppressing \"{RT_Workspace.Consts.cErrorKindStrings[v.Value]}\"";
                        --countErrorKindSet;
                    }
                }
                else if (countConnectionPairs > 0)
                {
                    TConnectionCode code1;
                    TConnectionCode code2;
                    GetConnectionPairFirstInArray(out code1, out code2);

                    // Pairs are named only when no error kind is stored.
                    popupString = $"Suppressing \"{RT_Workspace.Consts.cConnectionCodeStrings[code1]} to {RT_Workspace.Consts.cConnectionCodeStrings[code2]}\"";
                    --countConnectionPairs;
                }
                else
                {
                    popupString = "Suppressing no violation types and no connection pairs";
                }

                // A count of exactly 1 picks the singular word.
                string moreErrors = $"{countErrorKindSet} more violation {(countErrorKindSet == 1 ? "type" : "types")}";
                string moreConnectionPairs = $"{countConnectionPairs} more connection {(countConnectionPairs == 1 ? "pair" : "pairs")}";

                if (countErrorKindSet > 0)
                {
                    if (countConnectionPairs > 0)
                    {
                        popupString += $", {moreErrors} and {moreConnectionPairs}";
                    }
                    else
                    {
                        // With two kinds and no pairs the text ends "Suppressing "X" and 1 more
                        // violation type".
                        popupString += $" and {moreErrors}";
                    }
                }
                else if (countConnectionPairs > 0)
                {
                    // With no kinds and three pairs the text ends "and 2 more connection pairs".
                    popupString += $" and {moreConnectionPairs}";
                }
            }

            // The base popup text comes first, followed by this object's line.
            return basePopupString + Environment.NewLine + popupString;
        }

        //ISch_BasicContainer
        public override bool Import_FromUser()
        {
            return SchDataModel.Instance.Helper.NoERC_Import_FromUser(this);
        }

        public bool Import_FromUser_MultipleNoErc(ISafeInterfaceList argObjects)
        {
            return SchDataModel.Instance.Helper.NoERC_Import_FromUser_MultipleNoErc(argObjects);
        }

        //ISch_GraphicalObject
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            // Only 0 and 180 are swapped; 90 and 270 pass through unchanged.
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate0:
                    DataObject.SetOrientation(TRotationBy90.eRotate180);
                    break;
                case TRotationBy90.eRotate180:
                    DataObject.SetOrientation(TRotationBy90.eRotate0);
                    break;
            }
        }

        //ISch_GraphicalObject
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            var rotations = Enum.GetValues(typeof(TRotationBy90));
            int countRotations = rotations.Length - 1;
            // Adds the rotation and wraps by the enum's value count, treating the values as
            // numbered consecutively from zero; with four values, orientation 3 rotated by 2 gives
            // (3+2)%4 = 1.
            DataObject.SetOrientation((TRotationBy90)(((int)DataObject.GetOrientation() + (int)rotateBy) % (countRotations + 1)));
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchNoErc no)
            {
                // Copies the effective set, so under suppress-all the target receives the full
                // suppressable set as explicit kinds.
                var errorKindSetToSuppress = GetErrorKindSetToSuppress();
                no.DataObject.SetErrorKindSetToSuppress(ref errorKindSetToSuppress);
            }
        }

        private int CountErrorKindSet(TErrorKindSet e)
        {
            // Counts kinds by the length of the set's value array.
            return e.GetValues().Length;
        }

        //Return the first error kind, if there is one
        private TErrorKind? GetErrorKindFirstInSet()
        {
            // Reads the stored set, matching the count used by the popup.
            TErrorKind[] values = DataObject.GetErrorKindSetToSuppress().GetValues();
            if (values.Length > 0)
            {
                return values[0];
            }

            return null;
        }

        //Return the first connection pair, if there is one
        private void GetConnectionPairFirstInArray(out TConnectionCode code1, out TConnectionCode code2)
        {
            var values = Enum.GetValues(typeof(TConnectionCode));
            var value = DataObject.GetConnectionPairsToSuppress();

            for (int i = 0; i < values.Length; ++i)
            {
                // Starting j at i checks each unordered pair once, with the lower code first; the
                // first hit in row order wins.
                for (int j = i; j < values.Length; ++j) //The method always stores only one copy of the pair in the array
                {
                    if (value.GetValue((TConnectionCode)i, (TConnectionCode)j))
                    {
                        code1 = (TConnectionCode)i;
                        code2 = (TConnectionCode)j;
                        return;
                    }
                }
            }

            // When no pair is set, both outputs get the one-past-last sentinel code.
            code1 = TConnectionCode.eConnectionCodesPlusOne;
            code2 = TConnectionCode.eConnectionCodesPlusOne;
        }
    }
}
