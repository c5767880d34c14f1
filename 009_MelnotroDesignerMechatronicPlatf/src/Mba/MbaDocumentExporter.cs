/*
 * Turns the parts of an MBA assembly document into a list of IMbaObject entries. PCB parts become
 * MbaPartPcb objects carrying a managed project GUID, and STEP parts become MbaPartBody objects
 * backed by an exported .step file and its SHA1 hash. ExportToMbaObjects drives the whole pass. It
 * first reads the super assemblies, the set of mate-connected part IDs and the project's document
 * infos, then shares one schematic logical content cache across all parts. A PCB GUID is looked up
 * first through the project file and schematic logical content, and otherwise by matching
 * workspace projects on file name. Each part's transform is rebuilt from its 16 components, with
 * the initial offset and thickness placement removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Core.Mba;
using Melnotro.Designer.Mechatronic.Platform.Board.Mba;
using DXP;
using DXP.Extensibility;
using EDP;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Platform.Mba 
{
	internal class MbaDocumentExporter     
	{
		private readonly IMeasurementUnitsService measurementUnitsService;
		private readonly IErrorHandlingService errorHandlingService;
		private IDXPWorkSpace workSpace;
		/// <summary>
		/// Source of the super assemblies and mates read by ExportToMbaObjects.
		/// </summary>
		private IMBA_ServerDocument assemblyDoc;

		public MbaDocumentExporter(IDXPWorkSpace ws, IMBA_ServerDocument assemblyDoc, IMeasurementUnitsService measurementUnitsService, IErrorHandlingService errorHandlingService)
		{
			this.workSpace = ws;
			this.assemblyDoc = assemblyDoc;
			this.measurementUnitsService = measurementUnitsService;
			this.errorHandlingService = errorHandlingService;
		}

		/// <summary>
		/// Copies each field sRC to row R, column C, so s10 lands at [1, 0] and s03 at [0, 3].
		/// </summary>
		public static DoubleMatrix ExportTransform(MBA_SDK_Mat4 transform)
		{
			return new DoubleMatrix(4) {
				[0, 0] = transform.s00,
				[1, 0] = transform.s10,
				[2, 0] = transform.s20,
				[3, 0] = transform.s30,

				[0, 1] = transform.s01,
				[1, 1] = transform.s11,
				[2, 1] = transform.s21,
				[3, 1] = transform.s31,

				[0, 2] = transform.s02,
				[1, 2] = transform.s12,
				[2, 2] = transform.s22,
				[3, 2] = transform.s32,

				[0, 3] = transform.s03,
				[1, 3] = transform.s13,
				[2, 3] = transform.s23,
				[3, 3] = transform.s33,
			};
		}

		/// <summary>
		/// Fallback GUID lookup: compares file names without extension, ignoring case, and returns
		/// the GUID of the first matching workspace project, or null when nothing matches.
		/// </summary>
		public string ResolveProjectGuidInWorkspace(IMBA_PartDataModel part)
		{
			var workspace = IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client);
			if (workspace == null)
				return null;

			// When no MBA server document is open the method returns null; the document is not
			// used beyond this check.
			var doc = MultiboardDesignService.GetMBAServerDocument();
			if (doc == null)
				return null;

			var projectDocPath = part.GetSourceProjectFileName();
			for (int i = 0; i < workspace.DM_ProjectCount(); i++)
			{
				var project = workspace.DM_Projects(i);
				// For example, "Main.PrjPcb" in one folder and "main.PrjPcb" in another count as a
				// match because folder, extension and case are all ignored.
				if (string.Equals(Path.GetFileNameWithoutExtension(project.DM_ProjectFullPath()), Path.GetFileNameWithoutExtension(projectDocPath), StringComparison.InvariantCultureIgnoreCase))
				{
					return project.DM_ManagedProjectGUID();
				}
			}

			return null;
		}

		public List<IMbaObject> ExportToMbaObjects(PlatformProjectData platformProject)
		{
			var superAssemblies = IMBA_DocumentDataModelHelper.GetSuperAssemblies(IMBA_ServerDocumentHelper.GetState_DataModel(assemblyDoc));
			// Both the super assemblies and the mate set are built once, before the loop, so each
			// part costs only a lookup in the set.
			var mateConnectedPartIds = GetPartIdsWithMates(assemblyDoc);

			var bodyModelsExportPath = GetExportMbaModelsPath(platformProject);
			var rootProjectFolder = platformProject.LocalFolder;
			// The project file is read once and shared by every PCB part's GUID lookup.
			var mbaDocumentInfos = PrjFileUtils.ReadProjectDocumentInfos(platformProject.ProjectFullPath, errorHandlingService);
			// Starts empty for each export call and fills as PCB parts reference schematics, so
			// each schematic file is parsed at most once per call.
			var schematicLogicalContents = new Dictionary<string, SchematicLogicalContent>();

			var result = new List<IMbaObject>();
			for (int index = 0, count = superAssemblies.GetCount(); index < count; index++)
			{
				var part = IMBA_ArrayListHelper.GetItems(superAssemblies, index) as IMBA_PartDataModel;
				// Items that are not part data models are skipped, as are parts whose type is
				// neither PCB nor STEP.
				if (part == null)
					continue;

				var partDocumentPath = part.GetDocumentPath();
				var projectDocPath =  part.GetSourceProjectFileName();

				var type = IMBA_PartDataModelHelper.GetPartType(part);
				
				var transform = GetMbaTransform(part);

				var partId = part.GetPartID();

				if (type == TMBAPartType.ptPCB) // PCB
				{

					// The project file route works even when the source project is not loaded; the
					// workspace match is tried only when that route fails.
					if (!TryGetManagedProjectGuidForPcbPart(part, mbaDocumentInfos, rootProjectFolder, schematicLogicalContents, out var projectGuid))
					{
						projectGuid = ResolveProjectGuidInWorkspace(part);
						// A missing GUID only logs a warning; the PCB part is still exported with
						// a null or empty ManagedProjectGuid.
						if (projectGuid is null || projectGuid == string.Empty)
						{
							errorHandlingService.LogWarning($"Cannot obtain managed project GUID for project {Path.GetFileNameWithoutExtension(projectDocPath)}", LogEntry.LogType.Console);
						}
					}

					var mbaPartPcb = new MbaPartPcb {
						Instance = part,
						Transform = transform.TransformationMatrix,
						Name = Path.GetFileNameWithoutExtension(projectDocPath),
						ManagedProjectGuid = projectGuid,
						HasConstraints = mateConnectedPartIds.Contains(partId)
					};
					errorHandlingService.Logger.Trace($"Exported MBA Part PCB with name '{mbaPartPcb.Name}' and project GUID '{mbaPartPcb.ManagedProjectGuid}'");
					result.Add(mbaPartPcb);
				}
				else if (type == TMBAPartType.ptSTEP) // Body
				{
					// Writes the .step file to disk as a side effect before the body object is
					// built.
					var modelData = GetStepModelData(part, bodyModelsExportPath);
					var mbaPartBody = new MbaPartBody {
						Instance = part,
						Transform = transform.TransformationMatrix,
						Name = Path.GetFileNameWithoutExtension(partDocumentPath),
						ModelData = modelData,
						HasConstraints = mateConnectedPartIds.Contains(partId)
					};
					errorHandlingService.Logger.Trace($"Exported MBA Part Body with name '{mbaPartBody.Name}', display name '{mbaPartBody.ModelData.ModelDisplayName}' and file hash '{mbaPartBody.ModelData.ModelFileHash}'");
					result.Add(mbaPartBody);
				}
			}

			return result;
		}

		/// <summary>
		/// Retrieves the IDs of parts that have mates connecting them to other parts.
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		private HashSet<string> GetPartIdsWithMates(IMBA_ServerDocument document)
		{
			var partIds = new HashSet<string>();

			// The cast throws if the document does not also implement IMBA2_SDK_Document.
			var mates = IMBA2_SDK_DataModelHelper.GetMates(IMBA2_SDK_DocumentHelper.GetDataModel((IMBA2_SDK_Document)document));
			for (int i = 0; i < mates.GetCount(); i++)
			{
				var mate = IMBA2_SDK_ArrayListHelper.GetItems(mates, i) as IMBA2_SDK_MatingPair;

				// Any missing link in the chain from mate to part skips that side only, and the
				// HashSet keeps a part found in several mates just once.
				var partA = mate?.GetItemA()?.GetFace()?.GetComponent()?.GetPart();
				if (partA != null)
					partIds.Add(partA.GetPartId().ToString());

				var partB = mate?.GetItemB()?.GetFace()?.GetComponent()?.GetPart();
				if (partB != null)
					partIds.Add(partB.GetPartId().ToString());
			}

			return partIds;
		}

		/// <summary> Resolves the ManagedProjectGUID for a PCB part, with LogicalContent caching. </summary>
		/// <param name="part"> The MBA part data model (PCB part). </param>
		/// <param name="mbaDocumentInfos"> List of MBA documents in the rootProjectFolder. </param>
		/// <param name="rootProjectFolder"> Root folder of the project containing the part. </param>
		/// <param name="logicalContentCache"> Cache storing LogicalContent for SourceUniqueId to reduce file I/O. </param>
		/// <param name="managedProjectGuid"> The resulting ManagedProjectGUID. Empty if not resolved. </param>
		/// <returns> True if ManagedProjectGUID was successfully added; otherwise, false. </returns>
		/// <remarks>
		/// Unfortunately the source project must not necessarily be loaded to create a link between an MBA part and his assigned project
		/// Thus we need to extract the ProjectGUID parsing the PrjMbaCollection file and reading the referenced LogicalContent if not already cached
		/// </remarks>
		private bool TryGetManagedProjectGuidForPcbPart(
			IMBA_PartDataModel part,
			List<Dictionary<string, string>> mbaDocumentInfos,
			string rootProjectFolder,
			Dictionary<string, SchematicLogicalContent> logicalContentCache,
			out string managedProjectGuid)
		{
			// Set before any early return so the out value is empty, not null, on those failures.
			managedProjectGuid = string.Empty;
			var partKey = part.GetSourceUniqueID();
			if (string.IsNullOrEmpty(partKey))
				return false;

			// Split the key into schematicUniqueId and partIdInSchematic
			var parts = partKey.Split('\\');
			// For example, the key "S1\P7" gives schematic "S1" and part "P7"; any segments after
			// the second are ignored.
			if (parts.Length < 2)
				return false; // invalid key format

			string schematicUniqueId = parts[0];
			string partIdInSchematic = parts[1];

			if (string.IsNullOrEmpty(schematicUniqueId) || string.IsNullOrEmpty(partIdInSchematic))
				return false;

			SchematicLogicalContent logicalContent;
			// Only successful loads are cached, so a schematic ID with no matching document entry
			// is looked up again for each part that uses it.
			if (!logicalContentCache.TryGetValue(schematicUniqueId, out logicalContent))
			{
				var documentInfo = mbaDocumentInfos.FirstOrDefault(d => d.TryGetValue(DocumentUniqueIdKey, out var id) && id.Equals(schematicUniqueId, StringComparison.OrdinalIgnoreCase));
				if (documentInfo != null && documentInfo.TryGetValue(DocumentPathKey, out var documentPath))
				{
					// DocumentPath from the project file is taken relative to the project's root
					// folder.
					logicalContent = SchematicLogicalContent.GetSchematicLogicalContent(Path.Combine(rootProjectFolder, documentPath), errorHandlingService);
					logicalContentCache[schematicUniqueId] = logicalContent;
				}
			}

			// The module ID must equal the part segment exactly, including case, while the project
			// name matches below ignore case and extension.
			var logicalModule = logicalContent?.Modules.FirstOrDefault(m => m.Id == partIdInSchematic);
			if (string.IsNullOrEmpty(logicalModule?.Source?.ProjectName))
				return false;

			string projectName = Path.GetFileNameWithoutExtension(logicalModule.Source.ProjectName);

			var projectInfo = mbaDocumentInfos.FirstOrDefault(dictionary => dictionary.TryGetValue(ProjectNameKey, out var containingProjectName) && Path.GetFileNameWithoutExtension(containingProjectName).Equals(projectName, StringComparison.OrdinalIgnoreCase));
			if(projectInfo is null)
				return false;

			// Returns true whenever the matched entry has the key, even if its value is empty;
			// otherwise the out value becomes null.
			return projectInfo.TryGetValue(ManagedProjectGuidKey, out managedProjectGuid);
		}

		private BodyTransformation GetMbaTransform(IMBA_PartDataModel part)
		{
			var n = DoubleMatrix.Identity(4);
			// Components are read row by row, so index k goes to row k / 4, column k % 4; for
			// example, component 6 fills [1, 2] and component 7 fills [1, 3].
			n[0, 0] = part.GetTransformComponent(0);
			n[0, 1] = part.GetTransformComponent(1);
			n[0, 2] = part.GetTransformComponent(2);
			n[0, 3] = part.GetTransformComponent(3);
			n[1, 0] = part.GetTransformComponent(4);
			n[1, 1] = part.GetTransformComponent(5);
			n[1, 2] = part.GetTransformComponent(6);
			n[1, 3] = part.GetTransformComponent(7);
			n[2, 0] = part.GetTransformComponent(8);
			n[2, 1] = part.GetTransformComponent(9);
			n[2, 2] = part.GetTransformComponent(10);
			n[2, 3] = part.GetTransformComponent(11);
			n[3, 0] = part.GetTransformComponent(12);
			n[3, 1] = part.GetTransformComponent(13);
			n[3, 2] = part.GetTransformComponent(14);
			n[3, 3] = part.GetTransformComponent(15);

			var offsetX = part.GetOriginalOffsetX();
			var offsetY = part.GetOriginalOffsetY();
			var thickness = part.GetBoardComponentThickness();

			var transformInitial = new BodyTransformation(offsetX, offsetY, thickness);
			// Only the translation of the final matrix is converted with MMsToCoord, leaving the
			// rotation part unchanged.
			var transformFinal = BodyTransformation.FromTransformationMatrix(n).ConvertTranslation(d => measurementUnitsService.MMsToCoord(d));
			// Multiplying by the inverse of the initial offset and thickness transform leaves only
			// the placement applied on top of the part's original position.
			var transform = transformFinal * transformInitial.Inversed;

			return transform;
		}

		/// <summary>
		/// Keys looked up in each dictionary returned by PrjFileUtils.ReadProjectDocumentInfos.
		/// </summary>
		public static readonly string ManagedProjectGuidKey = "ManagedProjectGUID";
		public static readonly string DocumentUniqueIdKey = "DocumentUniqueId";
		public static readonly string DocumentPathKey = "DocumentPath";
		public static readonly string ProjectNameKey = "ProjectName";


		private string GetExportMbaModelsPath(PlatformProjectData platformProject)
		{
			var bodyModelsExportPath = platformProject.LocalFolder;
			var projectName = platformProject.Name;

			string folderName = Path.Combine(bodyModelsExportPath, projectName + "-EDM");
			// When the full path reaches 128 characters, only the first ten characters of the
			// project name are kept, so "LongBoardProject" gives "LongBoardP-EDM"; a long
			// LocalFolder can still leave the path over 128.
			if ((folderName.Length >= 128))
			{
				int maxChars = Math.Min(10, projectName.Length);
				folderName = Path.Combine(bodyModelsExportPath, projectName.Substring(0, maxChars) + "-EDM");
			}

			if (!Directory.Exists(folderName))
				Directory.CreateDirectory(folderName);

			return folderName;
		}

		/// <summary>
		/// This method has to fit into the *.step requirements by Melmedex. Subsequent changes may cause weird exceptions on their side!
		/// Do not change this method!
		/// </summary>
		/// <param name="part"></param>
		/// <param name="bodyModelsExportPath"></param>
		/// <returns></returns>
		private Board3dBodyModelData GetStepModelData(IMBA_PartDataModel part, string bodyModelsExportPath)
		{
			var ext = ".step";
			var causingDocumentNameOnly = Path.GetFileNameWithoutExtension(part.GetDocumentPath());
			var modelName = AdBoardUtil.RemoveIllegalCharactersInModelName(causingDocumentNameOnly, true, -1) + ext;
			var modelFilePath = Path.Combine(bodyModelsExportPath, modelName);
			// The file must be written before ComputeFileHash runs, because the hash is read from
			// this path.
			part.SaveStepToFile(modelFilePath);

			return new Board3dBodyModelData {
				ModelDisplayName = AdBoardUtil.RemoveIllegalCharactersInModelName(causingDocumentNameOnly, false, -1),
				ModelFileExtension = ext,
				ModelFilePath = modelFilePath,
				ModelFileHash = ComputeFileHash(modelFilePath),
			};
		}

		private string ComputeFileHash(string modelFilePath)
		{
			// The whole file is read into memory before hashing.
			var data = File.ReadAllBytes(modelFilePath);
			using (var sha1 = System.Security.Cryptography.SHA1.Create())
			{
				var hash = sha1.ComputeHash(data);
				// Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and a SHA1 result
				// gives a 40-character string.
				return string.Concat(hash.Select(x => x.ToString("X2")));
			}
		}

		/// <summary>
		/// Fit into the Melmedex file name constraints.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="pathOnly"></param>
		/// <returns></returns>
		private string RemoveIllegalCharactersInModelName(string str, bool pathOnly)
		{
			var invalidPathCharacters = Path.GetInvalidFileNameChars();
			var invalidMelmedexCharacters = new[] {
				 '\\',
				 '/',
				 ':',
				 '%',
				 ' ',
				 '|',
				 '[',
				 ']',
				 '*',
				 '"',
				 '\'',
			};
			// In path mode each invalid file-name character is replaced by its character code in
			// unpadded hex, so ':' becomes "3A"; otherwise each listed character, including space,
			// becomes "_".
			var illegalCharactersToReplace = pathOnly ? invalidPathCharacters : invalidMelmedexCharacters;
			foreach (var invalidChar in illegalCharactersToReplace)
			{
				var charStr = invalidChar.ToString();
				str = str.Replace(charStr, pathOnly ? $"{Convert.ToUInt16(invalidChar):X}" : "_");
			}
			return str;
		}
	}
}
