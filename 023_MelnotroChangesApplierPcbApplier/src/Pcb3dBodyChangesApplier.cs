/*
 * Applies differences of kind "3DBody" to the destination board by creating, updating and removing
 * component body primitives. Child differences go to a registered `MeshPartChangesApplier`, with
 * the body passed as their parent. Bodies created by this instance are recorded by handle in
 * `bodyDict`. Update and remove look bodies up only there, so a body must have been added by the
 * same instance before it can be changed. Property changes run inside one
 * `BeginModify`/`EndModify` pair in two passes. Between the passes, the snap point, model
 * rotations, standoff and colour values captured at the start are written back.
 */
using RT_LoggerInterfaces;
using RT_PCB;
using Melnotro.ChangesApplier.Pcb.Runner;
using RT_ClientServerInterface;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
	internal class Pcb3dBodyChangesApplier : BaseWithChildrenChangesApplier
	{
		public Pcb3dBodyChangesApplier(IClient client, ILogger logger = null)
			: base(client, logger) { }

		public override bool IsSupportedObjectKind(string objectKind)
		{
			return objectKind == "3DBody";
		}

		/// <summary>
		/// Maps a difference handle to the body created for it. It is filled only by
		/// `HandleAddObject`, and a later add with the same handle overwrites the entry.
		/// </summary>
		private Dictionary<string, IPCB_ComponentBody> bodyDict = new Dictionary<string, IPCB_ComponentBody>();

		/// <summary>
		/// Returns null when the handle was never registered. Keys use the default ordinal,
		/// case-sensitive string comparison, and a null handle makes `TryGetValue` throw
		/// `ArgumentNullException`.
		/// </summary>
		private IPCB_ComponentBody? FindBodyByHandle(string handle)
		{
			if (bodyDict.TryGetValue(handle, out var result))
				return result;

			return null;
		}

		/// <summary>
		/// The base registrations run first; the mesh part applier is then appended so child
		/// differences of a body reach it.
		/// </summary>
		protected override void RegisterChildrenAppliers()
		{
			base.RegisterChildrenAppliers();

			ChildrenAppliers.Add(new MeshPartChangesApplier(this.Client, this.Logger));
		}

		protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			// The handle is both the dictionary key and the value stamped on the body, so an empty
			// one is rejected before any primitive is created.
			if (string.IsNullOrEmpty(changes.GetHandle()))
			{
				LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
				return;
			}

			var objPropValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
			var body = EdpHelper.CreatePrimitive(this.Client, TObjectId.eComponentBodyObject) as IPCB_ComponentBody;

			// A difference with no property values still yields a body with default state. If
			// properties exist but none is applied, the new body is neither registered, added to
			// the board nor given its children.
			if (objPropValues.Any() && !SetBodyProperties(changes, body, objPropValues))
			{
				LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
				return;
			}

			// The handle is stamped and registered before the body goes on the board. Children are
			// processed only after the body is on the board and attached to its parent.
			PcbHandles.SetHandle(body, changes.GetHandle());
			bodyDict[changes.GetHandle()] = body;

			this.DestinationBoard.AddPCBObject(body);

			CommonHelper.AddChildIfNeeded(parentObject, body);
			ProcessChildren(GetChildrenChanges(changes), body);

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
		}

		protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			var body = FindBodyByHandle(changes.GetHandle());
			if (body is null)
			{
				LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
				return;
			}

			// Only the body itself is removed; child differences are not processed on removal.
			this.DestinationBoard.RemovePCBObject(body);

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
		}

		protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
		{
			var body = FindBodyByHandle(changes.GetHandle());
			if (body is null)
			{
				LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
				return;
			}

			// Property differences are turned into property values so add and update share
			// `SetBodyProperties`. If applying them fails, children are not processed.
			var objPropValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
			if (objPropValues.Any() && !SetBodyProperties(changes, body, objPropValues))
			{
				LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
				return;
			}

			ProcessChildren(GetChildrenChanges(changes), body);

			this.HasModifications = true;
			LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
		}

		/// <summary>
		/// Returns true when at least one change took effect. `needInvalidate` starts at 1 if
		/// `SetBaseProperties` reported a change and grows by one per property applied. Example:
		/// with a failed base step, a "Color" value that does not parse and a "Net" entry, the
		/// count stays 0 and the caller logs UnknownError. An empty input returns false before
		/// `BeginModify`.
		/// </summary>
		private bool SetBodyProperties(ICMP_ObjectDifference changes, IPCB_ComponentBody body, IEnumerable<ICMP_PropertyValue> propertyValues)
		{
			if (!propertyValues.Any())
				return false;

			// `EndModify` sits in the finally block, so the modify session is closed even when a
			// setter throws.
			body.BeginModify();
			try
			{
				var needInvalidate = SetBaseProperties(changes, body, propertyValues) ? 1 : 0;

				// Both passes below iterate in the order that `PutPropertiesAtEnd` returns for
				// this name list.
				var sortedProps = CommonHelper.PutPropertiesAtEnd(propertyValues, [
					"ModelType",
						"ModelGeometry",
						"ModelSource",
						"StandoffHeight",
						"ModelStandoffHeight",
						"OverallHeight",
						"ModelRotationX",
						"ModelRotationY",
						"ModelRotationZ",
						"CylinderRadius",
						"CylinderHeight",
						"SphereRadius",
						"TextureCenter",
						"TextureSize",
						"TextureRotation",
						"ModelFilename",
						"Location",
						"Geometry",
						"Color",
						"OverrideColor",
						"Opacity"
						]);

				// Names in this list go to the second pass, after the captured state is restored;
				// every other property goes to the first pass.
				var finalPropertyNames = new string[] {
					"Location",
						"ModelRotationX",
						"ModelRotationY",
						"ModelRotationZ",
						"ModelStandoffHeight",
						"StandoffHeight",
						"OverallHeight",
						"Geometry",
						"ModelFilename",
						"Color",
						"OverrideColor",
						"Opacity"
						};
				// `Where` keeps the order of `sortedProps`, and both queries are evaluated lazily
				// by the foreach loops.
				var setFirstProps = sortedProps.Where(p => !finalPropertyNames.Contains(p.GetName())).Select(p => p);
				var setLastProps = sortedProps.Where(p => finalPropertyNames.Contains(p.GetName())).Select(p => p);

				// The snap point, model state and colour values are captured before the first
				// pass. Whatever that pass does to them, they are set back before the second pass
				// applies new values from the difference.
				var snapX = body.GetState_SnapPointX();
				var snapY = body.GetState_SnapPointY();

				// These defaults of 0 are what gets written back when the body had no model at
				// capture time.
				double rotationX = 0, rotationY = 0, rotationZ = 0;
				int standoff = 0;

				var bodyModel = body.GetModel();
				if (bodyModel is not null)
					bodyModel.GetState(out rotationX, out rotationY, out rotationZ, out standoff);

				var color = body.GetBodyColor3D();
				var overrideColor = body.GetOverrideColor();
				var opacity = body.GetBodyOpacity3D();

				foreach (var pv in setFirstProps)
				{
					// When a value fails to parse, the setter helper returns false and `continue`
					// moves to the next property without counting this one.
					switch (pv.GetName())
					{
						case "Identifier":
							body.SetState_Identifier(pv.GetValue());
							needInvalidate++;
							break;
						case "ModelType":
							if (!SetEnumValue<T3DModelType>(changes, pv, value => SetModelType(body, value)))
								continue;
							needInvalidate++;
							break;
						case "BoardSide":
							if (!SetEnumValue<TBoardSide>(changes, pv, value => body.SetBodyProjection(value)))
								continue;
							needInvalidate++;
							break;
						case "TextureFile":
							body.SetTexture(pv.GetValue());
							needInvalidate++;
							break;
						case "TextureCenter":
							if (!SetLocation(changes, pv, (x, y) => body.SetTextureCenter(new TCoordPoint
							{
								x = x,
								y = y
							})))
								continue;
							needInvalidate++;
							break;
						case "TextureSize":
							if (!SetLocation(changes, pv, (x, y) => body.SetTextureSize(new TCoordPoint
							{
								x = x,
								y = y
							})))
								continue;
							needInvalidate++;
							break;
						case "TextureRotation":
							// The parsed double goes through `MathHelper.ToDegrees` before it is
							// stored; the model rotations below do the same.
							if (!SetDoubleValue(changes, pv, value => body.SetTextureRotation(MathHelper.ToDegrees(value))))
								continue;
							needInvalidate++;
							break;
						case "ModelSource":
							if (!SetEnumValue<TModelSource>(changes, pv, value => SetModelSource(body, value)))
								continue;
							needInvalidate++;
							break;
						case "ModelGeometry":
							SetModelData(body, pv.GetMetadata());
							needInvalidate++;
							break;
						case "CylinderHeight":
							if (!SetCoordValue(changes, pv, value => SetCylinderHeight(body, value)))
								continue;
							needInvalidate++;
							break;
						case "CylinderRadius":
							if (!SetCoordValue(changes, pv, value => SetCylinderRadius(body, value)))
								continue;
							needInvalidate++;
							break;
						case "SphereRadius":
							if (!SetCoordValue(changes, pv, value => SetSphereRadius(body, value)))
								continue;
							needInvalidate++;
							break;
						case "SnapPoints":
							SetSnapPoints(body, pv.GetMetadata());
							needInvalidate++;
							break;
						// These names are accepted and skipped; they neither log nor count toward
						// the result.
						case "UnionIndex":
						case "IsTearDrop":
						case "IsKeepOut":
						case "IsKeepOutForVia":
						case "Net":
						case "Layer":
						case "UniqueId":
						case "Expansion.SolderMask.Mode":
						case "Expansion.SolderMask":
						case "Expansion.PasteMask.Mode":
						case "Expansion.PasteMask":
						case "IsKeepOutForTrack":
						case "IsKeepOutForTHPad":
						case "IsKeepOutForSMDPad":
						case "IsKeepOutForCopper":
							break;
						// An unknown name is logged as NotImplemented, but the pass continues and
						// the name does not count.
						default:
							LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{pv.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
							break;
					}
				}

				body.SetState_SnapPointX(snapX);
				body.SetState_SnapPointY(snapY);

				// The model is read again because the first pass may have replaced it, as
				// `SetModelData` does through `SetModel`.
				bodyModel = body.GetModel();
				if (bodyModel is not null)
					bodyModel.SetState(rotationX, rotationY, rotationZ, standoff);

				body.SetBodyColor3D(color);
				body.SetOverrideColor(overrideColor);
				body.SetBodyOpacity3D(opacity);

				foreach (var pv in setLastProps)
				{
					switch (pv.GetName())
					{
						// A "Location" value overrides the snap point that was just restored.
						case "Location":
							if (!SetLocation(changes, pv, (x, y) =>
							{
								body.SetState_SnapPointX(x);
								body.SetState_SnapPointY(y);
							}))
								continue;
							needInvalidate++;
							break;
						case "ModelRotationX":
							if (!SetDoubleValue(changes, pv, value => SetRotationX(body, MathHelper.ToDegrees(value))))
								continue;
							needInvalidate++;
							break;
						case "ModelRotationY":
							if (!SetDoubleValue(changes, pv, value => SetRotationY(body, MathHelper.ToDegrees(value))))
								continue;
							needInvalidate++;
							break;
						case "ModelRotationZ":
							if (!SetDoubleValue(changes, pv, value => SetRotationZ(body, MathHelper.ToDegrees(value))))
								continue;
							needInvalidate++;
							break;
						case "ModelStandoffHeight":
							if (!SetCoordValue(changes, pv, value => SetModelStandoffHeight(body, value)))
								continue;
							needInvalidate++;
							break;
						case "OverallHeight":
							if (!SetCoordValue(changes, pv, value => body.SetOverallHeight(value)))
								continue;
							needInvalidate++;
							break;
						case "StandoffHeight":
							if (!SetCoordValue(changes, pv, value => body.SetStandoffHeight(value)))
								continue;
							needInvalidate++;
							break;
						case "Geometry":
							if (!CommonHelper.SetGeometryFromJsonString(body, Client, pv.GetMetadata()))
								continue;
							needInvalidate++;
							break;
						case "ModelFilename":
							SetModelFileName(body, pv.GetValue());
							needInvalidate++;
							break;
						case "Color":
							// The parsed int is cast to uint for the body colour, and "Opacity"
							// below is cast from double to float.
							if (!SetIntValue(changes, pv, value => body.SetBodyColor3D((uint)value)))
								continue;
							needInvalidate++;
							break;
						case "OverrideColor":
							if (!SetBoolValue(changes, pv, value => body.SetOverrideColor(value)))
								continue;
							needInvalidate++;
							break;
						case "Opacity":
							if (!SetDoubleValue(changes, pv, value => body.SetBodyOpacity3D((float)value)))
								continue;
							needInvalidate++;
							break;
						default:
							LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{pv.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
							break;
					}
				}

				return needInvalidate > 0;
			}
			finally
			{
				body.EndModify();
			}
		}

		/// <summary>
		/// `RecreateModel` runs only for non-generic types; a generic model gets its data from
		/// "ModelGeometry" through `SetModelData` instead.
		/// </summary>
		private void SetModelType(IPCB_ComponentBody body, T3DModelType newValue)
		{
			body.SetState_ModelType(newValue);
			if (newValue != T3DModelType.e3DModelType_Generic)
				body.RecreateModel();
		}

		/// <summary>
		/// This and the next three setters read all four model state values, replace one and write
		/// all four back. They do nothing when the body has no model.
		/// </summary>
		private void SetRotationX(IPCB_ComponentBody body, double newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			bodyModel.GetState(out var _, out var rotationY, out var rotationZ, out var standoff);
			bodyModel.SetState(newValue, rotationY, rotationZ, standoff);
		}

		private void SetRotationY(IPCB_ComponentBody body, double newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			bodyModel.GetState(out var rotationX, out var _, out var rotationZ, out var standoff);
			bodyModel.SetState(rotationX, newValue, rotationZ, standoff);
		}

		private void SetRotationZ(IPCB_ComponentBody body, double newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			bodyModel.GetState(out var rotationX, out var rotationY, out var _, out var standoff);
			bodyModel.SetState(rotationX, rotationY, newValue, standoff);
		}

		private void SetModelStandoffHeight(IPCB_ComponentBody body, int newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			bodyModel.GetState(out var rotationX, out var rotationY, out var rotationZ, out var _);
			bodyModel.SetState(rotationX, rotationY, rotationZ, newValue);
		}

		/// <summary>
		/// The height is set only when the current model is a cylinder, and the model is then
		/// recreated; the radius setters below follow the same pattern.
		/// </summary>
		private void SetCylinderHeight(IPCB_ComponentBody body, int newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is not IPCB_ModelProperties_Cylinder cylModel)
				return;

			cylModel.SetState_Height(newValue);
			var actual = cylModel.GetState_Height();
			body.RecreateModel();
		}

		private void SetCylinderRadius(IPCB_ComponentBody body, int newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is not IPCB_ModelProperties_Cylinder cylModel)
				return;

			cylModel.SetState_Radius(newValue);
			body.RecreateModel();
		}

		private void SetSphereRadius(IPCB_ComponentBody body, int newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is not IPCB_ModelProperties_Sphere sphereModel)
				return;

			sphereModel.SetState_Radius(newValue);
			body.RecreateModel();
		}

		/// <summary>
		/// Does nothing when the body has no model.
		/// </summary>
		private void SetModelSource(IPCB_ComponentBody body, TModelSource newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			bodyModel.SetModelSource(newValue);
		}

		/// <summary>
		/// The file name is set only when the model also implements `IPCB_Model2`.
		/// </summary>
		private void SetModelFileName(IPCB_ComponentBody body, string newValue)
		{
			var bodyModel = body.GetModel();
			if (bodyModel is null)
				return;

			(bodyModel as PCBInterfaces.IPCB_Model2)?.SetFileName(newValue);
		}

		/// <summary>
		/// Applies only to bodies already of generic type. A new generic model is built from the
		/// raw string, set on the body, and then released through `ModelFactory_Destroy`.
		/// </summary>
		private void SetModelData(IPCB_ComponentBody body, string newValue)
		{
			if (body.GetState_ModelType() != T3DModelType.e3DModelType_Generic)
				return;

			IPCB_Model model = body.ModelFactory_Create(T3DModelType.e3DModelType_Generic);
			(model as PCBInterfaces.IPCB_Model2)?.SetRawModelData_String(newValue);
			body.SetModel(model);
			body.ModelFactory_Destroy(ref model);
		}

		/// <summary>
		/// Expects comma-separated points, each of three space-separated coordinates. The snap
		/// count is set to the point count plus one, and points are written to indices 1 through
		/// the count. Example: "1 2 3,4 5 6" sets the count to 3 and fills indices 1 and 2. A point
		/// that does not split into exactly three tokens, such as one with a double space, is
		/// skipped and its index stays unset. An empty string gives a count of 2 and writes
		/// nothing.
		/// </summary>
		private void SetSnapPoints(IPCB_ComponentBody body, string newValue)
		{
			var points = newValue.Split([',']);
			body.SetState_SnapCount(points.Length + 1);

			for (int i = 1; i <= points.Length; i++)
			{
				var coords = points[i - 1]?.Trim()?.Split([' ']);
				if (coords.Length != 3)
					continue;

				TCoordPoint3D coordPoint = default;
				TryParseCoordValue(coords[0], out coordPoint.x);
				TryParseCoordValue(coords[1], out coordPoint.y);
				TryParseCoordValue(coords[2], out coordPoint.z);

				body.SetState_SnapPoint(i, coordPoint);
			}
		}
	}
}
