/*
 * Fingerprints a set of PCB 3D component bodies as text, hashes that text, and skips re-exporting
 * a model file when the hash matches the one saved beside it. The constructor fixes HashFromModel,
 * taken either from the bodies or from a caller-given hash. Export then compares it with the first
 * line of a ".checksum" file next to the model. It runs the caller's save delegate and rewrites
 * the checksum file only when either file is missing or the hashes differ.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Newtonsoft.Json;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform;

internal partial class PcbExporter
{
    private partial class Model3dBodyExporter
    {
        /// <summary>
        /// Builds one text entry per non-null body that has a model, sorts the entries, joins them
        /// with spaces, keeps the result in ModelHashDetails and hashes it; an empty list yields an
        /// empty details string.
        /// </summary>
        private string CalculateComponentBodiesHash(List<IPCB_ComponentBody> bodies)
        {
            var infos = new List<string>();
            // Declared outside the loop and cleared for each body, so a body whose model type
            // matches none of the branches below contributes only its own placement text.
            var bodyData = string.Empty;
            foreach (var body in bodies)
            {
                // Reset per body, otherwise a body whose model matches no branch would carry over
                // the previous body's shape text.
                bodyData = string.Empty;
                if (body == null)
                    continue;

                var model = IPCB_ComponentBodyHelper.GetModel(body);

                if (model == null)
                    continue;

                // Generic models are identified by their own checksum, while cylinders, extrusions
                // and spheres are identified by their dimensions; the sphere branch tests only the
                // interface, not the model type.
                if (IPCB_ModelHelper.GetState_ModelType(model) == T3DModelType.e3DModelType_Generic)
                {
                    bodyData = model.GetChecksum().ToString(CultureInfo.InvariantCulture);
                }
                else if (IPCB_ModelHelper.GetState_ModelType(model) == T3DModelType.e3DModelType_Cylinder
                         && model is IPCB_ModelProperties_Cylinder cyl)
                {
                    bodyData =
                        $"Cylinder R={cyl.GetState_Radius()} H={cyl.GetState_Height()}";
                }
                else if (IPCB_ModelHelper.GetState_ModelType(model) == T3DModelType.e3DModelType_Extruded
                         && model is IPCB_ModelProperties_Extruded ext)
                {
                    bodyData =
                        $"Extruded MinZ={ext.GetState_MinZ()} MaxZ={ext.GetState_MaxZ()}";

                    // Segments are appended in index order, so the same outline starting at a
                    // different vertex gives a different hash.
                    if (body is IPCB_RegionShape polygon)
                    {
                        for (int i = 0; i < polygon.GetState_ShapeSegmentCount(); i++)
                        {
                            var seg = IPCB_RegionShapeHelper.GetState_ShapeSegment(polygon, i);
                            if (seg == null)
                                continue;

                            bodyData += " PolySegment ";
                            if (seg.GetKind() == TPolySegmentType.ePolySegmentLine)
                                bodyData += "Line";
                            else
                                bodyData += "Arc";
                            bodyData += $" : V {seg.Vx}, {seg.Vy}; ";
                            if (seg.GetKind() == TPolySegmentType.ePolySegmentArc)
                                bodyData +=
                                    $"Center {seg.Cx} {seg.Cy}; Radius {seg.Radius}; Angle1 {ReturnZeroIf360Angle(Math.Round(seg.Angle1, 0))}; Angle2 {ReturnZeroIf360Angle(Math.Round(seg.Angle2, 0))}";
                        }
                    }
                }
                else if (model is IPCB_ModelProperties_Sphere sph)
                {
                    bodyData = $"Sphere R={sph.GetState_Radius()}";
                }

                var originX = 0;
                var originY = 0;
                var boardSide = default(TBoardSide);
                var rotX = 0.0;
                var rotY = 0.0;
                var rotZ = 0.0;
                var standOfHeight = 0;

                // With ignoreBodyTransforms set, origin, side, rotation and standoff stay at zero
                // or default, so moving or rotating a body does not change the hash.
                if (!ignoreBodyTransforms)
                {
                    var point = IPCB_ModelHelper.GetOrigin(model);
                    originX = point.X;
                    originY = point.Y;
                    boardSide = IPCB_ComponentBodyHelper.GetBodyProjection(body);
                    model.GetState(out rotX, out rotY, out rotZ, out standOfHeight);
                }

                // Invariant culture keeps the placement numbers independent of the machine's
                // decimal separator; rotations are rounded to three decimals and then passed
                // through AngleNormalize.
                bodyData +=
                    $" Location X={originX.ToString(CultureInfo.InvariantCulture)} Y={originY.ToString(CultureInfo.InvariantCulture)} BoardSize={((int)boardSide).ToString(CultureInfo.InvariantCulture)} Rotation X={AngleNormalize(Math.Round(rotX, 3)).ToString(CultureInfo.InvariantCulture)} Y={AngleNormalize(Math.Round(rotY, 3)).ToString(CultureInfo.InvariantCulture)} Z={AngleNormalize(Math.Round(rotZ, 3)).ToString(CultureInfo.InvariantCulture)} Standoffheight={standOfHeight.ToString(CultureInfo.InvariantCulture)}";
                infos.Add(bodyData);
            }

            // Sorting makes the hash independent of the order in which bodies are supplied.
            infos.Sort();
            ModelHashDetails = String.Join(" ", infos);
            return CalculateStringHash(ModelHashDetails);
        }

        /// <summary>
        /// Only an exact 360 maps to 0; 720 or -360 are returned unchanged.
        /// </summary>
        private double ReturnZeroIf360Angle(double angle)
        {
            if (angle == 360)
                return 0;
            return angle;
        }

        /// <summary>
        /// Reads only the first line as the stored hash; if the file is missing, HashFromFile keeps
        /// its previous value.
        /// </summary>
        private void LoadDetailsFromHashFile()
        {
            if (string.IsNullOrEmpty(HashFileName) || !File.Exists(HashFileName))
                return;

            string[] lines = File.ReadAllLines(HashFileName);
            if (lines == null)
                return;

            // An empty checksum file gives an empty stored hash, which a non-empty model hash
            // never equals.
            HashFromFile = lines.Length > 0 ? lines[0] : "";
        }

        private void SaveDetailsToFile()
        {
            // Line one is the hash that LoadDetailsFromHashFile reads back; line two holds the
            // readable details and is not read by this class.
            File.WriteAllLines(HashFileName, new[] { HashFromModel, ModelHashDetails });
        }

        /// <summary>
        /// Both files are required, so a model file without its checksum counts as missing and is
        /// exported again.
        /// </summary>
        private bool IsExportFilesExist()
        {
            if (!File.Exists(ModelFileName))
                return false;
            if (!File.Exists(HashFileName))
                return false;

            return true;
        }

        private void DoExport(Board3dBodyModelData.FileSaveMethod method)
        {
            // Creates the target folder first so the save delegate can write into a directory that
            // did not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(ModelFileName));
            errorHandlingService.Logger.Info("Exporting to " + ModelFileName);
            method.Invoke(ModelFileName);
            // If the save delegate throws, this line is not reached and no new checksum is
            // written.
            SaveDetailsToFile();
        }

        /// <summary>
        /// The checksum path is the model path plus ".checksum", e.g. "board.step" becomes
        /// "board.step.checksum"; without bodies the given hash, default "", is used as is.
        /// </summary>
        public Model3dBodyExporter(IHashingService hashingService, IErrorHandlingService errorHandlingService,
            string fileName, List<IPCB_ComponentBody> bodies = null, string hash = "", bool ignoreBodyTransforms = false)
        {
            this.hashingService = hashingService;
            this.ignoreBodyTransforms = ignoreBodyTransforms;
            this.errorHandlingService = errorHandlingService;
            ModelFileName = fileName;
            HashFileName = $"{fileName}.checksum";
            HashFromModel = bodies != null ? CalculateComponentBodiesHash(bodies) : hash;
        }

        /// <summary>
        /// Returns the saved hash when unchanged, HashFromModel after an export that left both
        /// files in place, or null otherwise.
        /// </summary>
        public string Export(Board3dBodyModelData.FileSaveMethod method)
        {
            if (IsExportFilesExist())
            {
                errorHandlingService.Logger.Debug("Export results existing for model: " + ModelFileName);
                LoadDetailsFromHashFile();
                if (HashFromModel == HashFromFile)
                {
                    errorHandlingService.Logger.Debug(
                        "Model hash is equal to saved, no export needed for: " + ModelFileName);
                    return HashFromFile;
                }
                else
                {
                    errorHandlingService.Logger.Debug(
                        "Model hash is different to saved, export needed for: " + ModelFileName);
                }
            }
            else
            {
                errorHandlingService.Logger.Debug("Model is not esisting so export needed for: " + ModelFileName);
            }

            DoExport(method);

            // Checks again after the delegate runs, since the delegate may not have created the
            // model file.
            if (IsExportFilesExist())
                return HashFromModel;

            return null;
        }
    }

    /// <summary>
    /// Plain value holder with four string fields, all null by default.
    /// </summary>
    internal struct ComponentParameters
    {
        public string Id;
        public string Ccid;
        public string DmsName;
        public string LibRef;
    }
}
