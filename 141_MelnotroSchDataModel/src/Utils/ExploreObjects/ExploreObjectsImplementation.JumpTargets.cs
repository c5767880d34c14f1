/*
 * Maps a schematic object plus a TObjectAttribute to either a numeric value or a related object
 * that the caller can jump to. Both methods first switch on the attribute, then type-test the
 * object, and return a value only when the object's type fits that attribute. Any other pairing
 * drops out of the switch to a default: 0 for the numeric lookup and null for the jump target.
 * Neither method keeps state, so calls can come in any order.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Interfaces;
using Rt_Schematic;
using SCHInterfaces;
using System.Numerics;

namespace Melnotro.Sch.DataModel.Utils.ExploreObjects
{
    public static partial class ExploreObjectsImplementation
    {
        /// <summary>
        /// Reads the start angle or end angle from an arc, or the propagation delay from a pin.
        /// </summary>
        public static double GetFloatAttribute(IBasicContainer basicContainer, TObjectAttribute attribute)
        {
            switch (attribute)
            {
                case TObjectAttribute.eObjectAttribute_StartAngle:
                    if (basicContainer is IArc arc)
                    {
                        return arc.GetState_StartAngle();
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_EndAngle:
                    if (basicContainer is IArc arc2)
                    {
                        return arc2.GetState_EndAngle();
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_PinPropagationDelay:
                    if (basicContainer is ISchPin schPin)
                    {
                        return schPin.GetState_PropagationDelay();
                    }
                    break;

            }
            // Reached for an unsupported attribute or a type mismatch, such as asking for
            // StartAngle on a pin, so callers cannot tell this from a real zero value.
            return 0;
        }

        /// <summary>
        /// Returns the object that navigation should move to for the given attribute, or null when
        /// the object's type does not fit the attribute or has no owner to resolve.
        /// </summary>
        public static IBasicContainer GetJumpTarget(IBasicContainer basicContainer, TObjectAttribute attribute)
        {
            switch (attribute)
            {
                // Designators, pins, sheet file names, sheet names, entries and pin texts all
                // resolve to the graphical container of their owner document. The type tests run
                // in order, so an object that implements several of these interfaces takes the
                // first branch that matches.
                case TObjectAttribute.PIN_DEFINITION:
                    if (basicContainer is IDesignator schDesignator)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }

                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is ISchPin schPin)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }
                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is ISheetFileName schFile)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }
                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is ISheetName schBaseProperty)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }
                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is IBasicEntry busEntry)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }

                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is ISchPinText schPinText)
                    {
                        var doc = basicContainer.GetOwnerDocumentExt();
                        if (doc == null)
                        {
                            return null;
                        }

                        return doc.GetState_GraphicalContainer();
                    }
                    else if (basicContainer is ISchParameter schParameter)
                    {
                        // A parameter with no container resolves through its owner document, read
                        // as a library, to that library's current component. If the document is
                        // not an ISchLib, the as cast and the ?. operator together give null.
                        var owner = schParameter.GetState_Container();
                        if (owner == null)
                        {
                            var doc = basicContainer.GetOwnerDocumentExt() as ISchLib;
                            return doc?.GetState_CurrentSchComponent();
                        }
                        else
                        {
                            // A parameter that has a container resolves to its own graphical
                            // container instead of anything looked up through the document.
                            return schParameter.GetState_GraphicalContainer();
                        }
                    }

                    break;
                // For a component, these two attributes jump straight to its designator object or
                // to its comment object.
                case TObjectAttribute.eObjectAttribute_SchComponentDesignator:
                    if (basicContainer is ISchComponent comp)
                    {
                        return comp.GetState_Designator();
                    }
                    break;
                case TObjectAttribute.eObjectAttribute_SchComponentComment:
                    if (basicContainer is ISchComponent comp2)
                    {
                        return comp2.GetState_Comment();
                    }

                    break;
                // The harness definition file name and name attributes resolve to a sheet symbol's
                // file name object and sheet name object.
                case TObjectAttribute.HARNESSDEFINITION_FILENAME:
                    if (basicContainer is ISchSheetSymbol symbol)
                    {
                        return symbol.GetState_SheetFileName();
                    }

                    break;
                case TObjectAttribute.HARNESSDEFINITION_NAME:
                    if (basicContainer is ISchSheetSymbol symbol2)
                    {
                        return symbol2.GetState_SheetName();
                    }
                    break;
                case TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE:
                    if (basicContainer is ISch_HarnessDesignatorAndCommentOwner schHarnessDesignatorComposite)
                    {
                        // The as cast returns null rather than throwing when the designator does
                        // not implement IDesignator, and the comment case below treats
                        // ISchParameter the same way.
                        return schHarnessDesignatorComposite.GetState_SchDesignator() as IDesignator;
                    }
                    break;
                case TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE_TYPE:
                    if (basicContainer is ISch_HarnessDesignatorAndCommentOwner schHarnessDesignatorComposite2)
                    {
                        return schHarnessDesignatorComposite2.GetState_SchComment() as ISchParameter;
                    }
                    break;
            }

            // The shared fallback for every attribute or type that the switch does not match.
            return null;
        }
    }
}
