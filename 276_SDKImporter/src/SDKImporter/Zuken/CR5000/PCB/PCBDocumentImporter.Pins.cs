/*
 * Imports pins and tracks import progress for the PCB document importers. ImportPin splits a pin's
 * children into padstacks, pad references and other primitives, then picks one of three paths: a
 * primary padstack with the rest as secondaries, a primary pad with the rest as secondaries, or a
 * simple pad built from the pin's first other primitive when it is a surface. The progress helpers
 * share progressMax and progressCurrent, which are keyed to primitive Tag values, so progress is
 * reported against the largest tag among the top-level primitives.
 */
using DXP;
using System;
using CRLib.PCB.Primitive;
using System.Collections.Generic;
using System.Linq;
using PCB;
using CRLib.PCB;
using SDKImporter.LogReport;
using CRLib.PCB.Modules;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    abstract partial class PCBDocumentImporter : DocumentImporter
    {
        public delegate void IteratePrimitivesDelegate(IPCB_Primitive primitive);

        internal enum TSurfaceImportType
        {
            UNKNOWN = 0,
            IMPORT_AS_REGION = 1,
            IMPORT_AS_POLYGONE = 2,
            IMPORT_AS_CONTOUR = 3,
            IMPORT_AS_BOARD_SHAPE = 4
        }

        protected virtual bool ImportPin(IPCB_Primitive pcbContainer, CRLib.PCB.PCBPin pin, ILogSection logSection)
        {
            IEnumerable<PCBPadstack> allPadstacks = pin.Primitives.OfType<PCBPadstack>();
            IEnumerable<PCBPadReference> allPads = pin.Primitives.OfType<PCBPadReference>();
            // A hole sitting exactly at the pin point is left out of the other primitives, so it
            // cannot trigger the fallback pad path on its own.
            IEnumerable<PCBPrimitive> otherPrimitives = pin.Primitives.Where(primitive => !(primitive is PCBPadstack) && !(primitive is PCBPadReference)
                && !(primitive is PCBHole && (primitive as PCBHole).Geometry.Pt.ShapeEquals(pin.Pt)));

            PCBPadstack primaryPadstack = GetPrimaryPadstack(allPadstacks);
            PCBPadReference primaryPad = GetPrimaryPad(allPads);

            if (primaryPadstack == null && primaryPad == null)
            {
                LogSectionHelper.AddWarning(logSection, "Not found primary padtsack or primary pad in {0}.", pin);
            }

            // A pad marked with virtualPad set to YES is dropped as primary, so the pin falls back
            // to its padstack or to its other primitives.
            if (primaryPad != null && primaryPad.FootprintPad != null)
            {
                // Check padstack for virtualPad property
                // In Melnotro are not virtual pads
                Property virtualPadProperty = primaryPad.FootprintPad.FindPropertyByName("virtualPad");
                if (virtualPadProperty != null && virtualPadProperty.Value == "YES")
                {
                    primaryPad = null;
                }
            }

            bool isImported = true;

            if (primaryPadstack != null)
            {
                // import padstack for footprint
                isImported = ImportPrimaryPadstack(pcbContainer, primaryPadstack, logSection);
                foreach (PCBPadstack padstack in allPadstacks.Where(padstack => padstack != primaryPadstack))
                {
                    // The import call comes before && isImported so every secondary still runs
                    // after a failure; the result stays true only if all succeed, for example
                    // true, false, true ends as false.
                    isImported = ImportSecondaryPadstack(pcbContainer, padstack, logSection) && isImported;
                }
                foreach (PCBPadReference pad in allPads)
                {
                    isImported = ImportSecondaryPad(pcbContainer, pad, logSection) && isImported;
                }
            }
            else if (primaryPad != null)
            {
                // import primary pad
                // for footprint fpad is the single pad in parent padstack

                isImported = ImportPrimaryPad(pcbContainer, primaryPad, pin, logSection);
                foreach (PCBPadReference pad in allPads.Where(pad => pad != primaryPad))
                {
                    isImported = ImportSecondaryPad(pcbContainer, pad, logSection) && isImported;
                }
                foreach (PCBPadstack padstack in allPadstacks)
                {
                    isImported = ImportSecondaryPadstack(pcbContainer, padstack, logSection) && isImported;
                }
            }
            else if (otherPrimitives.Count() > 0)
            {
                IPCB_Pad pad = (IPCB_Pad)CreatePCBObject(TObjectId.ePadObject, TDimensionKind.eNoDimension);
                if (pin.Name != null)
                {
                    pad.SetState_Name(pin.Name);
                }
                pad.SetState_XLocation(MelnotroCoordX(pin.Pt.X));
                pad.SetState_YLocation(MelnotroCoordY(pin.Pt.Y));
                IPCB_PadHelper.SetState_Mode(pad, TPadMode.ePadMode_Simple);
                pad.SetState_HoleSize(0); // For SMD pads
                V7_Layer topLayerMelnotro;
                if (MelnotroLayerByZukenLayer(pin.Layer, out topLayerMelnotro))
                {
                    SetLayer(pad, topLayerMelnotro);
                }

                V7_Layer bottomLayerMelnotro = new V7_Layer(TLayerConstant.cBottomLayer);

                // Try create Pad geometry form SurfacePCBPrimitive
                PCBSurface surface = otherPrimitives.First() as PCBSurface;
                if (surface != null)
                {
                    // When the pin's layer could not be mapped, the surface's layer is tried; if
                    // that fails too, the pad is never added and the pin counts as not imported.
                    if (topLayerMelnotro == null)
                    {
                        if (MelnotroLayerByZukenLayer(surface.Layer, out topLayerMelnotro))
                        {
                            SetLayer(pad, topLayerMelnotro);
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // Simple pad geometry is tried first, and the complex geometry path is used
                    // only when the surface cannot be expressed that way.
                    if (!CustomizePadGeometry(pad, bottomLayerMelnotro, surface.Surface, logSection))
                    {
                        CustomizeComplexPadGeometry(pcbContainer, pad, pin, surface, logSection);
                    }
                    AddPrimitiveToContainer(pcbContainer, pad, pin, surface.Net);
                }
                else
                {
                    LogSectionHelper.AddWarning(logSection, "Cannot create pad geometry in {0}.", pin);
                    isImported = false;
                }
            }

            return isImported;
        }

        protected int GetProgressMax()
        {
            // Zero means not yet computed, so the maximum tag is taken once from the top-level
            // primitives; if that maximum is 0 it is recomputed on every call, and an empty
            // primitive list makes Max throw InvalidOperationException.
            if (progressMax == 0)
            {
                progressMax = Document.Container.Primitives.Max(primitive => primitive.Tag);
            }
            return progressMax;
        }

        protected int GetProgressCurrent()
        {
            return progressCurrent;
        }

        protected void PrimitiveProcessed(PCBPrimitive primitive)
        {
            // Progress only moves forward: tags arriving as 3, 2, 5 report at 3, skip 2 and report
            // at 5, so primitives handled out of tag order never move the bar backwards.
            if (progressCurrent < primitive.Tag)
            {
                progressCurrent = primitive.Tag;
                DoProgress(GetProgressCurrent(), GetProgressMax());
            }
        }

    }
}
