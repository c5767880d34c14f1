/*
 * Applies add, remove and update differences for "Text" objects to the destination board. Each
 * operation first finds the text by handle: it looks among the parent object's children (component
 * or dimension), then in a dictionary, keyed by handle, of texts this applier has added. Adding
 * reuses a found text, a component's designator or comment text, or a newly created text
 * primitive. It then writes all property values, stamps the handle and registers the text with the
 * board, the dictionary and the parent. Updates write only the differing properties through the
 * same SetTextProperties dispatcher, which wraps all writes in BeginModify/EndModify.
 */
using Melnotro.ChangesApplier.Pcb.Appliers;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using static Melnotro.ChangesApplier.Pcb.CommonHelper;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applier для изменений надписей
    /// </summary>
    internal partial class TextChangesApplier : BaseChangesApplier
    {
        public TextChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
        {
        }
        /// <summary>
        /// Case-sensitive match: only the kind "Text" is handled here.
        /// </summary>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Text";
        }
        /// <summary>
        /// The parent's runtime type picks the lookup, either among component children or among
        /// dimension children. Any other parent, including null, yields null so the caller falls
        /// back to the dictionary.
        /// </summary>
        private IPCB_Text? FindInParent(string handle, object? parentObject)
        {
            return parentObject switch
            {
                IPCB_Component => FindInParentComponent(handle, parentObject),
                IPCB_Dimension => FindInParentDimension(handle, parentObject),
                _ => null,
            };
        }
        /// <summary>
        /// The parent lookup takes precedence, so a text found under the given parent is returned
        /// even if the dictionary holds another text for the same handle.
        /// </summary>
        private IPCB_Text? FindTextByHandle(string handle, object? parentObject = null)
        {
            // First try to find in parent's children
            var text = FindInParent(handle, parentObject);
            if (text != null)
                return text;

            // Fall back to dictionary
            if (textsDict.TryGetValue(handle, out text))
            {
                return text;
            }
            return null;
        }
        /// <summary>
        /// Entries are written only in HandleAddObject, after the properties were applied
        /// successfully; a later add with the same handle overwrites the earlier entry.
        /// </summary>
        private Dictionary<string, IPCB_Text> textsDict = new();
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // A handle is needed both for lookup and as the dictionary key, so an empty or null
            // handle rejects the whole addition.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var allPropValues = changes.EnumeratePropertyValues().ToList();
            var isDesignatorPropValue = allPropValues.FindPropertyByName(PropertyNames.IsDesignator);
            var isCommentPropValue = allPropValues.FindPropertyByName(PropertyNames.IsComment);
            // Both flags stay false when the property is absent or SetBoolValue cannot convert its
            // value.
            bool isDesignator = false;
            if (isDesignatorPropValue is not null)
            {
                SetBoolValue(changes, isDesignatorPropValue, (value) => { isDesignator = value; });
            }
            bool isComment = false;
            if (isCommentPropValue is not null)
            {
                SetBoolValue(changes, isCommentPropValue, (value) => { isComment = value; });
            }
            
            IPCB_Text? text = FindTextByHandle(changes.GetHandle(), parentObject);
            // When no text with this handle exists yet, a designator or comment is not created
            // fresh; the component's own name or comment text object is reused. If both flags are
            // true, the designator wins. With a non-component parent this step does nothing, and a
            // new primitive is created below.
            if (text == null && (isDesignator || isComment))
            {
                if (parentObject is IPCB_Component comp)
                {
                    text = isDesignator ? comp.GetState_Name() : comp.GetState_Comment();
                }
            }
            if (text == null)
            {
                text = EdpHelper.CreatePrimitive(Client, TObjectId.eTextObject) as IPCB_Text;
            }
            // The board is assigned before the properties are written, while the text is added to
            // the board only after they all succeed.
            text.SetState_Board(DestinationBoard);

            // On failure the text gets no handle and is not registered, so it stays out of the
            // dictionary, the board's object list and the parent. An empty property list skips
            // this check, and the text is added in its default state.
            if (allPropValues.Any() && !SetTextProperties(changes, text, allPropValues))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }
            // Setting the handle and the dictionary key from the difference lets later remove and
            // update differences with the same handle find this text.
            text.SetHandle(changes.GetHandle());
            textsDict[changes.GetHandle()] = text;
            // Adds the text to the board only if it is not already there, which covers reused
            // component texts, then links it to the parent when needed.
            EdpHelper.AddPCBObjectIfNotAdded(DestinationBoard, text);
            CommonHelper.AddChildIfNeeded(parentObject, text);
            HasModifications = true;
            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" added");
        }
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // A text found neither under the parent nor in the dictionary is reported as
            // TargetNotFound, and nothing is removed.
            var targetObject = FindTextByHandle(changes.GetHandle(), parentObject);
            if (targetObject is null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            DestinationBoard.RemovePCBObject(targetObject);
            HasModifications = true;
            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" removed");
        }
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Find the text object using handle
            var targetObject = FindTextByHandle(changes.GetHandle(), parentObject);
            
            if (targetObject is null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only differing properties are applied; an empty difference list skips
            // SetTextProperties and is still logged as updated.
            var diffEnum = changes.EnumeratePropertyDifferences();
            var diffProperties = diffEnum.ConvertToPropertyValues();
            var diffPropertiesList = diffProperties.ToList();
            if (diffPropertiesList.Any() && !SetTextProperties(changes, targetObject, diffPropertiesList))
            {
                LogWithCallback(changes, false, ErrorCodes.UnknownError, $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" updated");
        }

        private bool SetTextLocation(ICMP_ObjectDifference changes, IPCB_Text text, ICMP_PropertyValue propValue)
        {
            // Location is applied as the text's snap point through the IPCB_Text3 interface, with
            // SetState_XSizeYSize called before the two coordinate writes.
            return SetLocation(changes, propValue, (x, y) =>
            {
                var textAdv = text as IPCB_Text3;
                textAdv.SetState_XSizeYSize();
                textAdv.SetState_SnapPointX(x);
                textAdv.SetState_SnapPointY(y);
            });
        }
        private bool SetTextJustification(ICMP_ObjectDifference changes, IPCB_Text text, ICMP_PropertyValue propValue)
        {
            // Changing the auto-position with advance snapping on can move the snap point, so the
            // current X and Y are read first and written back afterwards. The text keeps its
            // anchor coordinates while its justification changes.
            return SetEnumValue<TTextAutoposition>(changes, propValue, (value) =>
            {
                var textv3 = text as IPCB_Text3;
                var x = textv3.GetState_SnapPointX();
                var y = textv3.GetState_SnapPointY();
                textv3.SetState_AdvanceSnapping(true);
                textv3.SetState_MultilineTextAutoPosition(value);
                textv3.SetState_SnapPointX(x); // Restore previous value whitout snapping
                textv3.SetState_SnapPointY(y);
            });
        }
        private bool SetTextProperties(ICMP_ObjectDifference changes, IPCB_Text text, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            // BeginModify and EndModify bracket every write; the finally block ends the
            // modification even when a setter throws or the method returns early.
            text.BeginModify();
            try
            {
                // SetBaseProperties adds at most one to the count, however many properties it
                // handles.
                int propsChanged = SetBaseProperties(changes, text, propertyValues) ? 1 : 0;
                // Location is moved to the end of the sequence, so the snap point is written after
                // the height, font, frame and justification changes applied earlier in this loop.
                foreach (var propValue in CommonHelper.PutPropertiesAtEnd(propertyValues, PropertyNames.Location))
                {
                    var propName = propValue.GetName();
                    switch (propName)
                    {
                        // Text and FontName are copied as raw strings with no conversion, so they
                        // always count as changed.
                        case PropertyNames.Text:
                            text.SetState_UnderlyingString(propValue.GetValue());
                            propsChanged++;
                            break;
                        case PropertyNames.Location:
                            if (!SetTextLocation(changes, text, propValue))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Rotation:
                            if (!SetRotation(changes, propValue, (value) => { text.SetState_Rotation(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Mirrored:
                            if (!SetBoolValue(changes, propValue, (value) => { text.SetState_Mirror(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        // IsFrame switches the text to multiline (framed) mode; FrameWidth and
                        // FrameHeight below set that frame's size.
                        case PropertyNames.IsFrame:
                            if (!SetBoolValue(changes, propValue, (value) => { text.SetState_Multiline(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.FrameWidth:
                            if (!SetCoordValue(changes, propValue, (value) => { text.SetState_MultilineTextWidth(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.FrameHeight:
                            if (!SetCoordValue(changes, propValue, (value) => { text.SetState_MultilineTextHeight(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Height:
                            if (!SetCoordValue(changes, propValue, (value) => { text.SetState_Size(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.FontType:
                            if (!SetEnumValue<TTextKind>(
                                changes,
                                propValue,
                                (value) => { text.SetState_TextKind(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Justification:
                            if (!SetTextJustification(changes, text, propValue))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.FontName:
                            text.SetState_FontName(propValue.GetValue()); propsChanged++;
                            break;
                        case PropertyNames.FontId:
                            if (!SetIntValue(changes, propValue, (value) => { text.SetState_FontID(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Bold:
                            if (!SetBoolValue(changes, propValue, (value) => { text.SetState_Bold(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Italic:
                            if (!SetBoolValue(changes, propValue, (value) => { text.SetState_Italic(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.Inverted:
                            if (!SetBoolValue(changes, propValue, (value) => { text.SetState_Inverted(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        case PropertyNames.StrokeWidth:
                            if (!SetCoordValue(changes, propValue, (value) => { text.SetState_Width(value); }))
                            {
                                break;
                            }
                            propsChanged++;
                            break;
                        // These known properties are skipped on purpose: they are neither counted
                        // nor logged as not implemented, unlike the default case.
                        case PropertyNames.UniqueId: break;
                        case PropertyNames.UnionIndex: break;
                        case PropertyNames.IsTearDrop: break;
                        case PropertyNames.Net: break;
                        case PropertyNames.Layer: break;
                        case "Expansion.SolderMask.Mode": break;
                        case "Expansion.SolderMask": break;
                        case "Expansion.PasteMask.Mode": break;
                        case "Expansion.PasteMask": break;
                        case PropertyNames.IsKeepOut: break;
                        case PropertyNames.IsComment: break;
                        case PropertyNames.IsKeepOutForTrack: break;
                        case PropertyNames.IsKeepOutForTHPad: break;
                        case PropertyNames.IsKeepOutForCopper: break;
                        case PropertyNames.IsKeepOutForSMDPad: break;
                        case PropertyNames.IsKeepOutForVia: break;
                        case PropertyNames.IsDesignator: break;
                        // An unknown property is logged, but on its own it does not make the call
                        // fail.
                        default:
                            LogWithCallback(changes, false, ErrorCodes.NotImplemented, $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // Example: an update with only Rotation, where the conversion fails and
                // SetBaseProperties reports nothing, leaves propsChanged = 0, so false is returned
                // and the caller logs "Cannot update". Adding a successful Bold change raises the
                // count to 1, and the whole call succeeds.
                return propsChanged > 0;
            } 
            finally
            {
                text.EndModify();
            }
        }
    }
}
