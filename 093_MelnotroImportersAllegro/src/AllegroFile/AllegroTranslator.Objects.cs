/*
 * Turns parsed Allegro data into PCB board objects: the layer stack and its substacks, components
 * built from symbol definitions, and free-standing geometry, free pins and pads. TranslateLayers
 * runs on its own and writes layer ids back onto the Allegro layer records.
 * TranslateSingleLayerObjects opens progress and hands over to TranslateObjs, which makes several
 * passes over the geometry containers and sends each one through TranslateObj. TranslateObj
 * chooses how to translate each object list from the Allegro class of the list's first object. The
 * methods share translator state: fIBoard, fAllegroFile, fStatusHandler, fPinDict, fIsLibrary and
 * the log section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;

namespace Melnotro.Importers.Allegro.AllegroFile;

public static partial class AllegroTranslator
{
	public partial class TAllegroTranslator
	{
		/// <summary>
		/// Builds the board layer stack from the Allegro layers in two parts: first renaming and
		/// stacking the single layers in file order, then creating one substack for each
		/// non-primary stackup.
		/// </summary>
		private void TranslateLayers()
		{
			// The progress range is the full layer count, but PercentInc is only reached for
			// layers that pass the null, enabled and mapping checks below.
			fStatusHandler.PercentBegin(fAllegroFile.GetNumLayers());
			fStatusHandler.Set_StatusText1(ResourceAllegro.Message_TranslatingLayerInfo);

			// These locals are declared outside the loops because both the layer loop and the
			// substack loop reuse them.
			PCB.V7_Layer v7Layer;
			RT_PCB.IPCB_LayerObject_V7 iLayerObject;
			// Holds the last signal, plane or dielectric layer placed, so each later one is
			// inserted below it. Example: TOP, DIEL, GND in that order leaves TOP where it is,
			// inserts DIEL below TOP, then GND below DIEL.
			RT_PCB.IPCB_LayerObject_V7 iPrevLayerObject = null;
			TAllegroLayer allegroLayer;
			int numLayers = fAllegroFile.GetNumLayers();
			for (int layerIndex = 0; layerIndex < numLayers; layerIndex++)
			{
				allegroLayer = fAllegroFile.GetLayer(layerIndex);
				// Null or disabled layers are skipped without a progress step.
				if (allegroLayer is null || !allegroLayer.Enabled)
					continue;

				v7Layer = allegroLayer.CylelorLayer;
				// An Allegro layer with no board counterpart is skipped here.
				if (v7Layer.IsNoLayer())
					continue;

				fStatusHandler.PercentInc(1);
				fStatusHandler.Set_StatusText2(string.Format(ResourceAllegro.Message_TranslatingLayer, allegroLayer.LayerName));

				// A null result means the board stack has no object for this layer id, so nothing
				// can be set on it.
				iLayerObject = fIBoard.GetState_LayerStack_V7().GetState_LayerObject_V7(v7Layer.Data);
				if (iLayerObject is null)
					continue;

				// Only electrical and mechanical layers take the mapped name. Allegro parameter
				// layers are renamed as well, but they are hidden.
				if (allegroLayer.CylelorLayer.IsElectricalLayer() || allegroLayer.CylelorLayer.IsMechanicalLayer())
				{
					iLayerObject.SetState_LayerName(allegroLayer.MappedLayerName);
					if (AllegroParameterLayers.IsParameterLayer(allegroLayer.LayerName))
					{
						fIBoard.SetState_LayerIsDisplayed(iLayerObject.V7_LayerID(), false);
					}
				}

				// Only these three layer types carry physical stack data. Each one gets copper
				// thickness, dielectric values and the core dielectric type, whatever its kind.
				if (allegroLayer.LayerType == RT_Importer.TLayerType.eSignal || allegroLayer.LayerType == RT_Importer.TLayerType.ePlane ||
					allegroLayer.LayerType == RT_Importer.TLayerType.eAllegroLayerTypeDielectricLayer)
				{
					iLayerObject.SetState_CopperThickness(allegroLayer.CopperThickness);
					// The dielectric constant is held as a string on the Allegro layer and is
					// parsed to a float here.
					iLayerObject.Dielectric().SetState_DielectricConstant(Melnotro.Importers.Allegro.AllegroFile.AllegroFile.ConvertFloatStrToFloat(allegroLayer.DielectricConstant));
					iLayerObject.Dielectric().SetState_DielectricHeight(allegroLayer.Thickness);
					iLayerObject.Dielectric().SetState_DielectricMaterial(allegroLayer.Material);
					iLayerObject.Dielectric().SetState_DielectricType(RT_PCB.TDielectricType.eCore);

					fIBoard.SetState_LayerIsUsed(iLayerObject.V7_LayerID(), true);
					fIBoard.SetState_LayerIsDisplayed(iLayerObject.V7_LayerID(), true);

					// The first qualifying layer has no predecessor, so its position is left as it
					// is.
					if (!(iPrevLayerObject is null))
					{
						fIBoard.GetState_LayerStack_V7().InsertInStackBelow(iPrevLayerObject, iLayerObject);
					}

					iPrevLayerObject = iLayerObject;
				}
			}

			// Runs after the stack is built and walks every layer object. Only the top and bottom
			// solder dielectric layers get their heights, taken from the file's solder mask
			// heights.
			RT_PCB.IPCB_LayerObjectIterator iterator = fIBoard.LayerIterator();
			while (iterator.Next())
			{
				if (iterator.LayerObject() is RT_PCB.IPCB_DielectricLayer dl)
				{
					if (dl.V6_LayerID() == RT_PCB.TV6_Layer.eTopSolder)
						dl.SetState_DielectricHeight(fAllegroFile.LayerStackView.SolderMaskHeight.Top);
					else if (dl.V6_LayerID() == RT_PCB.TV6_Layer.eBottomSolder)
						dl.SetState_DielectricHeight(fAllegroFile.LayerStackView.SolderMaskHeight.Bottom);
				}
			}

			// Progress ends here, so the substack loop below reports none.
			fStatusHandler.PercentEnd();

			// Each stackup except the one named PRIMARY (the name is matched case-insensitively)
			// becomes a substack of the master stack.
			int countView = fAllegroFile.MultiStackupView.Count;
			for (int stackupIndex = 0; stackupIndex < countView; stackupIndex++)
			{
				TAllegroMultiStackup stackup = fAllegroFile.MultiStackupView.Data[stackupIndex];
				if (DXP.StringUtils.SameText(stackup.Name, "PRIMARY"))
					continue;

				var stack = fIBoard.GetState_MasterStack().CreateSubstack();
				// The new substack is stored back on the stackup record.
				stackup.CylelorLayerStack = stack;

				stack.SetState_LayerStackType(RT_PCB.TLayerStackType.eBoardLayerStack);
				stack.SetState_Name(stackup.Name);
				string allegroLayerName;
				for (int i = 0, count = stackup.Count; i < count; i++)
				{
					// Entries with no subclass name are skipped. Names that map to no layer object
					// are skipped below.
					allegroLayerName = stackup.LayerInfo[i].Layer_Subclass;
					if (string.IsNullOrEmpty(allegroLayerName))
						continue;

					v7Layer = ConvertLayerNameToCylelorLayer(allegroLayerName);
					// Names that do not map to an existing layer object are skipped.
					iLayerObject = fIBoard.GetState_LayerStack_V7().GetState_LayerObject_V7(v7Layer.Data);
					if (iLayerObject is null)
						continue;
					// The resolved board layer id is written back onto the stackup entry before
					// the layer is enabled in the substack.
					stackup.LayerInfo[i].CylelorLayer = new PCB.V7_Layer(iLayerObject.V7_LayerID());
					fIBoard.GetState_MasterStack().EnableLayer(stack, iLayerObject);
				}
			}
		}

		/// <summary>
		/// Builds one component for a placed symbol: attributes first, then pads, graphics,
		/// keepouts and regions, then vias, and finally its side and kind. Returns null and adds a
		/// warning to the report when the component object cannot be created.
		/// </summary>
		private RT_PCB.IPCB_Component TranslateSymbolDefToInst(TAllegroSymbolInst symInst, TAllegroSymbolDef symDef)
		{
			RT_PCB.IPCB_Component pcbComponent = null;
			RT_PCB.IPCB_Component newCompInst = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eComponentObject) as RT_PCB.IPCB_Component;
			if (newCompInst != null)
			{
				// A mirrored instance is placed on the bottom side. The flag is set before any
				// child object is created.
				this.isCompPlacedOnTop = !symInst.MirrorFlag;
				newCompInst.SetState_Rotation(symInst.Rotation);
				// The offset is the negated instance location, for example (1000, 2000) becomes
				// (-1000, -2000). The same value is passed to every pad and child object added
				// below.
				RT_PCB.TCoordPoint where = new RT_PCB.TCoordPoint();
				where.x = -symInst.Location.x;
				where.y = -symInst.Location.y;
				// The name text stays hidden until TranslateInstAttributes picks a REF DES
				// attribute for it.
				newCompInst.SetState_NameAutoPos(RT_PCB.TTextAutoposition.eAutoPos_Manual);
				newCompInst.SetState_CommentAutoPos(RT_PCB.TTextAutoposition.eAutoPos_Manual);
				newCompInst.SetState_NameOn(false);
				newCompInst.SetState_Board(fIBoard);

				// The footprint name is used for both the description and the pattern.
				newCompInst.SetState_FootprintDescription(symDef.FootPrint);
				newCompInst.SetState_Pattern(symDef.FootPrint);
				// Attributes must be translated before the pins, because AddPadToNet reads the
				// refdes from the component name text that this call sets.
				TranslateInstAttributes(symInst, symDef, newCompInst);

				//create pins
				int pinCount = symDef.GetPinCount();
				for (int i = 0; i < pinCount; i++)
				{
					TAllegroPin pin = symDef.GetPin(i);
					RT_PCB.IPCB_Pad pad = TranslatePinToPad(pin, symInst.MirrorFlag, symInst.Rotation, newCompInst, where);

					// The key is refdes plus pin number, for example U1 pin 3 gives "U1.3". The
					// first pad for a key is kept in fPinDict, and later duplicates are only
					// logged. AddObjectToComponent and AddPadToNet still run for every pin.
					string designator = symInst.Refdes + "." + pin.PinNumber;
					if (pad == null)
					{
						fLogSection?.AddLogMessage(string.Format(ResourceAllegro.Message_CannotCreatePad, designator));
					}
					else if (!fPinDict.ContainsKey(designator))
					{
						fPinDict.Add(designator, pad);
					}
					else
					{
						fLogSection?.AddLogMessage(string.Format(ResourceAllegro.Message_DuplicatedPinNumbers, designator));
					}
					AddObjectToComponent(pad, newCompInst, where, symInst.MirrorFlag);
					AddPadToNet(pad, newCompInst.GetState_Name().GetState_Text(), pin.PinNumber);
				}

				//create lines, arcs, texts and shapes
				int objectCount = symDef.GetObjCount();
				for (int i = 0; i < objectCount; i++)
				{
					// The lists in each container are handled in a fixed order: connect, not
					// connect, polygon, other, shape.
					TAllegroContainer container = symDef.GetObj(i);

					List<TAllegroObj> objList;
					List<object> pcbList;

					// The connect list is converted without the empty check that the other lists
					// use.
					objList = container.GetConnect();
					pcbList = CreateLinesArcsTextShapes(objList);
					AddObjectsToComponent(pcbList, newCompInst, where, symInst.MirrorFlag);
					pcbList.Clear();

					objList = container.GetNotConnect();
					if (objList.Count > 0)
					{
						pcbList = CreateLinesArcsTextShapes(objList);
						AddObjectsToComponent(pcbList, newCompInst, where, symInst.MirrorFlag);
						pcbList.Clear();
					}

					objList = container.GetPolygon();
					if (objList.Count > 0)
					{
						pcbList = CreateLinesArcsTextShapes(objList);
						AddObjectsToComponent(pcbList, newCompInst, where, symInst.MirrorFlag);
						pcbList.Clear();
					}

					objList = container.GetOther();
					if (objList.Count > 0)
					{
						// The class of the first object decides for the whole list. The three
						// keepout classes go to CreateComponentKeepout together with the
						// container's voids, and anything else becomes lines, arcs, texts and
						// shapes.
						TAllegroObj firstObj = objList[0];
						if (DXP.StringUtils.SameText(firstObj.AllegroClass, "PACKAGE KEEPOUT") ||
							DXP.StringUtils.SameText(firstObj.AllegroClass, "ROUTE KEEPOUT") ||
							DXP.StringUtils.SameText(firstObj.AllegroClass, "VIA KEEPOUT"))
						{
							List<TAllegroObj> voidList = container.GetVoid();
							CreateComponentKeepout(objList, voidList, newCompInst, where, symInst.MirrorFlag);
						}
						else
						{
							pcbList = CreateLinesArcsTextShapes(objList);
							AddObjectsToComponent(pcbList, newCompInst, where, symInst.MirrorFlag);
							pcbList.Clear();
						}
					}

					objList = container.GetShape();
					if (objList.Count > 0)
					{
						TAllegroObj firstObj = objList[0];
						if (DXP.StringUtils.SameText(firstObj.AllegroClass, "PACKAGE KEEPOUT") ||
							DXP.StringUtils.SameText(firstObj.AllegroClass, "ROUTE KEEPOUT") ||
							DXP.StringUtils.SameText(firstObj.AllegroClass, "VIA KEEPOUT"))
						{
							List<TAllegroObj> voidList = container.GetVoid();
							CreateComponentKeepout(objList, voidList, newCompInst, where, symInst.MirrorFlag);
						}
						else
						{
							// A shape list that is not a keepout becomes one region with the
							// container's voids cut out. Package heights are passed only when the
							// first object is a TAllegroLine, and null otherwise. The 3D body
							// check gets a zero offset instead of the instance offset.
							RT_PCB.IPCB_Region region = CreateRegion(objList);
							if (region != null)
							{
								List<TAllegroObj> voidList = container.GetVoid();
								if (voidList.Count > 0)
								{
									UpdateRegionWithVoids(region, CreateVoids(voidList));
								}
								AddObjectToComponent(region, newCompInst, where, symInst.MirrorFlag);
								//only concerns with 3D bodies
								CheckUpdate3DBody(region, firstObj.LayerName, newCompInst, new RT_PCB.TCoordPoint(), (firstObj as TAllegroLine)?.PackageHeightMin, (firstObj as TAllegroLine)?.PackageHeightMax);
							}
						}
					}
				}

				//create component vias
				int viaCount = symDef.GetViaCount();
				// Component vias are created and attached with the same offset and mirror flag as
				// the pads.
				for (int i = 0; i < viaCount; i++)
				{
					TAllegroVia allegroVia = symDef.GetVia(i);
					RT_PCB.IPCB_Via via = CreateVia(allegroVia);
					AddObjectToComponent(via, newCompInst, where, symInst.MirrorFlag);
				}

				pcbComponent = newCompInst;

				// The side is set after all children have been added.
				if (symInst.MirrorFlag)
				{
					newCompInst.SetState_V7Layer(RT_PCB.TV6_Layer.eBottomLayer.ToTV7());
				}
				else
				{
					newCompInst.SetState_V7Layer(RT_PCB.TV6_Layer.eTopLayer.ToTV7());
				}
				// Mechanical takes precedence over format. If neither flag is set, the kind stays
				// at the factory default.
				if (symInst.IsMechanical)
				{
					newCompInst.SetState_ComponentKind(RT_Workspace.TComponentKind.eComponentKind_Mechanical);
				}
				else if (symInst.IsFormat)
				{
					newCompInst.SetState_ComponentKind(RT_Workspace.TComponentKind.eComponentKind_Graphical);
				}
			}
			else
			{
				AddReport("Unable to create component instance " + symInst.Refdes + ".", TReportKind.eImportWarning, TDetailLevel.eNormal);
			}

			return pcbComponent;
		}

		/// <summary>
		/// Sets the component name and comment texts and turns each symbol attribute into text. It
		/// makes two passes over the attributes: the first chooses which REF DES attribute drives
		/// the designator, and the second creates or configures the texts.
		/// </summary>
		private void TranslateInstAttributes(TAllegroSymbolInst symInst, TAllegroSymbolDef symDef, RT_PCB.IPCB_Component pcbComp)
		{
			// Parameter texts are attached with a zero offset because SetupText already subtracts
			// the instance location.
			RT_PCB.TCoordPoint locationOffset = new RT_PCB.TCoordPoint();
			locationOffset.x = 0;
			locationOffset.y = 0;

			// Both indices stay at -1 until found. The first is the first REF DES on a usable
			// layer, and the second is the one chosen for the designator.
			int iRefDesText = -1;
			int iRefDesTextForDesignator = -1;

			// On mirrored instances, the assembly top and bottom layers swap and parameter layers
			// map to their mirror layer before conversion. Non-mirrored instances convert the name
			// unchanged.
			PCB.V7_Layer GetTextLayer(string layerName)
			{
				if (symInst.MirrorFlag)
				{
					if (DXP.StringUtils.SameText(layerName, "ASSEMBLY_BOTTOM"))
					{
						layerName = "ASSEMBLY_TOP";
					}
					else if (DXP.StringUtils.SameText(layerName, "ASSEMBLY_TOP"))
					{
						layerName = "ASSEMBLY_BOTTOM";
					}
					else if (AllegroParameterLayers.IsParameterLayer(layerName))
					{
						layerName = AllegroParameterLayers.GetMirrorLayer(layerName);
					}
				}
				return ConvertLayerNameToCylelorLayer(layerName);
			}

			// Sets the font, size and width (both rounded), italic when the slant is positive, and
			// a location relative to the instance origin after justification. When the attribute
			// itself is mirrored, x is negated and a nonzero rotation is reflected, for example 90
			// becomes 270.
			void SetupText(RT_PCB.IPCB_Text text, TAllegroAttribute allegroAttribute, PCB.V7_Layer targetLayer, bool mirror)
			{
				text.SetState_Board(fIBoard);
				text.SetState_FontID((int)RT_PCB.TTextFontStockID.eTextFontStockID_Sans_Serif);
				text.SetState_UseTTFonts(false);
				text.SetState_V7Layer(targetLayer.Data);
				text.SetState_Bold(false);
				text.SetState_Italic(allegroAttribute.FontSlant > 0.0);
				text.SetState_Size((int)Math.Round(allegroAttribute.FontHeight));
				text.SetState_Width((int)Math.Round(allegroAttribute.FontWidth));

				RT_PCB.TCoordPoint loc = AdjustLocationByJustification(allegroAttribute);
				text.SetState_XLocation(loc.x - symInst.Location.x);
				text.SetState_YLocation(loc.y - symInst.Location.y);
				text.SetState_Rotation(allegroAttribute.Rotation);

				if (allegroAttribute.MirrorFlag)
				{
					text.SetState_XLocation(-text.GetState_XLocation());
					if (text.GetState_Rotation() != 0.0)
					{
						text.SetState_Rotation(360.0 - text.GetState_Rotation());
					}
				}

				// Called after the size, location and rotation have all been set.
				text.SetState_XSizeYSize();

				// The mirror flag passed in, not the attribute's own flag, decides the
				// vertical-axis mirror.
				if (mirror)
					text.Mirror(0, RT_PCB.TMirrorOperation.eVMirror);
			}

			//Refdes. Only at the instance but not the definition
			RT_PCB.IPCB_Text description = pcbComp.GetState_Name();
			// The refdes is set up front, so the name text holds it even when no REF DES attribute
			// exists.
			description.SetState_Text(symInst.Refdes);

			//Device type.
			RT_PCB.IPCB_Text comment = pcbComp.GetState_Comment();
			comment.SetState_Text(symDef.SymbolType);

			PCB.V7_Layer textLayer;
			int c1 = symDef.GetAttrCount();
			// First pass. Among the REF DES attributes whose value equals the refdes,
			// case-insensitively, one on the top overlay wins and stops the scan; otherwise the
			// first match is used. Example: index 0 on assembly and index 1 on top overlay, both
			// "U1", chooses 1.
			for (int i = 0; i < c1; i++)
			{
				TAllegroAttribute allegroAttribute = symDef.GetAttr(i);

				textLayer = GetTextLayer(allegroAttribute.LayerName);
				if (textLayer.IsNoLayer())
					continue;

				string keyword = allegroAttribute.Keyword;
				if (DXP.StringUtils.SameText(keyword, "REF DES"))
				{
					if (iRefDesText == -1)
						iRefDesText = i;

					if (DXP.StringUtils.SameText(symInst.Refdes, allegroAttribute.Value))
					{
						if (textLayer.IsTopOverlay())
						{
							iRefDesTextForDesignator = i;
							break;
						}
						else if (iRefDesTextForDesignator == -1)
						{
							iRefDesTextForDesignator = i;
						}
					}
				}
			}

			bool deviceTypeFound = false;
			// If no value matched, the first REF DES found is used. If there is no REF DES at all,
			// the index stays -1 and the name text stays hidden.
			if (iRefDesTextForDesignator == -1)
				iRefDesTextForDesignator = iRefDesText;
			int c2 = symDef.GetAttrCount();
			// Second pass. Attributes on unmapped layers are skipped with the same filter as the
			// first pass, so the chosen index still lines up.
			for (int i = 0; i < c2; i++)
			{
				TAllegroAttribute allegroAttribute = symDef.GetAttr(i);

				textLayer = GetTextLayer(allegroAttribute.LayerName);
				if (textLayer.IsNoLayer())
					continue;

				string keyword = allegroAttribute.Keyword;
				if (DXP.StringUtils.SameText(keyword, "REF DES"))
				{
					if (i == iRefDesTextForDesignator)
					{
						description.SetState_Text(symInst.Refdes);
						// The designator text is mirrored when exactly one of the instance and the
						// attribute is mirrored.
						SetupText(description, allegroAttribute, textLayer, symInst.MirrorFlag ^ allegroAttribute.MirrorFlag);
						pcbComp.SetState_NameOn(true);
					}
					else
					{
						RT_PCB.IPCB_Text parameterText = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTextObject) as RT_PCB.IPCB_Text;
						if (parameterText != null)
						{
							//Any REF DES should be changed to "designator".
							if (DXP.StringUtils.SameText(symInst.Refdes, allegroAttribute.Value))
							{
								parameterText.SetState_Text(".Designator");
							}
							else
							{
								parameterText.SetState_Text(allegroAttribute.Value);
							}
							SetupText(parameterText, allegroAttribute, textLayer, allegroAttribute.MirrorFlag);
							AddObjectToComponent(parameterText, pcbComp, locationOffset, symInst.MirrorFlag);
						}
					}
				}
				else if (DXP.StringUtils.SameText(keyword, "DEVICE TYPE") && !deviceTypeFound)
				{
					pcbComp.SetState_SourceLibReference(allegroAttribute.Value);
					SetupText(comment, allegroAttribute, RT_PCB.TV6_Layer.eTopOverlay.ToV7(), false);
					deviceTypeFound = true;
				}
				else
				{
					RT_PCB.IPCB_Text parameterText = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTextObject) as RT_PCB.IPCB_Text;
					if (parameterText != null)
					{
						parameterText.SetState_Text(allegroAttribute.Value);
						SetupText(parameterText, allegroAttribute, textLayer, allegroAttribute.MirrorFlag);
						AddObjectToComponent(parameterText, pcbComp, locationOffset, symInst.MirrorFlag);
					}
				}
			}
		}

		/// <summary>
		/// The overall progress range covers geometry objects plus symbol objects without a refdes.
		/// TranslateObjs then opens its own ranges for each pass.
		/// </summary>
		private void TranslateSingleLayerObjects()
		{
			TAllegroGeometryView geometryView = fAllegroFile.GeometryView;
			TAllegroSymbolsView symbolsView = fAllegroFile.SymbolsView;
			int objCount = geometryView.GetObjCount() + symbolsView.GetNoRefdesObjCount();

			fStatusHandler.Set_StatusText1(ResourceAllegro.Message_TranslatingSingleLayerObjects);
			fStatusHandler.PercentBegin(objCount);

			TranslateObjs();
		}

		/// <summary>
		/// This method takes care of the physical 2d objects translation (includes line, arc, text, shape, etc).
		/// </summary>
		private void TranslateObjs()
		{
			TAllegroGeometryView geometryView = fAllegroFile.GeometryView;

			fStatusHandler.Set_StatusText2(ResourceAllegro.Message_TranslatingOutlineAndCutouts);
			fStatusHandler.PercentBegin(geometryView.GetObjCount());

			int objCount;
			TAllegroContainer container;

			// Pass 1 covers non-RF containers that hold board outline or cutout geometry. This
			// list collects only the regions and voids TranslateObj returns. Other objects are
			// added to the board inside TranslateObj.
			List<RT_PCB.IPCB_Primitive> pcbList = new List<RT_PCB.IPCB_Primitive>();
			{
				objCount = geometryView.GetObjCount();
				for (int i = 0; i < objCount; i++)
				{
					fStatusHandler.PercentInc(1);
					container = geometryView.GetObj(i);
					if (container.HasRFGeometry() || !container.HasBoardGeometry(fAllegroFile.OutlineLayerName, fAllegroFile.CutoutLayerName))
					{
						continue;
					}
					TranslateObj(container, pcbList);
				}

				// On a board the outline and cutout primitives are sorted. In a library they are
				// added directly.
				if (!fIsLibrary)
				{
					SortOutlineAndCutoutObjs(pcbList);
				}
				else
				{
					AddObjectsToBoard(pcbList);
				}
			}

			fStatusHandler.Set_StatusText2(ResourceAllegro.Message_TranslatingObjects);
			fStatusHandler.PercentBegin(geometryView.GetObjCount());

			// Pass 2 covers the rest: non-RF containers with no outline or cutout geometry.
			pcbList = new List<RT_PCB.IPCB_Primitive>();
			{
				objCount = geometryView.GetObjCount();
				for (int i = 0; i < objCount; i++)
				{
					fStatusHandler.PercentInc(1);
					container = geometryView.GetObj(i);
					if (container.HasRFGeometry() || container.HasBoardGeometry(fAllegroFile.OutlineLayerName, fAllegroFile.CutoutLayerName))
					{
						continue;
					}
					TranslateObj(container, pcbList);
				}
				AddObjectsToBoard(pcbList);
			}

			// Pass 3 runs only for boards that have both the ZONE_OUTLINE and BEND_AREA layers.
			// Otherwise the RF containers are not translated in this method.
			if (!fIsLibrary)
			{
				//create room and split region depending on the layers.
				fStatusHandler.Set_StatusText2(ResourceAllegro.Message_TranslatingObjects);
				fStatusHandler.PercentBegin(geometryView.GetObjCount());

				TAllegroLayer zoneOutlineLayer = fAllegroFile.LayerStackView.GetLayerByName("ZONE_OUTLINE");
				TAllegroLayer bendAreaLayer = fAllegroFile.LayerStackView.GetLayerByName("BEND_AREA");
				if (zoneOutlineLayer != null && bendAreaLayer != null)
				{
					PCB.V7_Layer zoneOutlineV7Layer = zoneOutlineLayer.CylelorLayer;
					PCB.V7_Layer bendAreaV7Layer = bendAreaLayer.CylelorLayer;

					List<RT_PCB.IPCB_Region> zone1Regions = new List<RT_PCB.IPCB_Region>();
					List<RT_PCB.IPCB_Region> zone2Regions = new List<RT_PCB.IPCB_Region>();
					pcbList = new List<RT_PCB.IPCB_Primitive>();

					objCount = geometryView.GetObjCount();
					for (int i = 0; i < objCount; i++)
					{
						fStatusHandler.PercentInc(1);
						container = geometryView.GetObj(i);
						if (!container.HasRFGeometry())
						{
							continue;
						}
						TranslateObj(container, pcbList);
					}

					// Regions are sorted into zones by comparing layer ids. Zone 1 holds
					// ZONE_OUTLINE regions and zone 2 holds BEND_AREA regions. Every primitive is
					// still added to the board before the rooms are created.
					int count = pcbList.Count;
					for (int i = 0; i < count; i++)
					{
						var prim = pcbList[i];
						if (prim.GetState_ObjectID() == RT_PCB.TObjectId.eRegionObject &&
							prim.GetState_V7Layer().ID == zoneOutlineV7Layer.ID)
						{
							zone1Regions.Add((RT_PCB.IPCB_Region)prim);
						}
						else if (prim.GetState_ObjectID() == RT_PCB.TObjectId.eRegionObject &&
							prim.GetState_V7Layer().ID == bendAreaV7Layer.ID)
						{
							zone2Regions.Add((RT_PCB.IPCB_Region)prim);
						}
					}

					AddObjectsToBoard(pcbList);
					CreateRooms(zone1Regions, zone2Regions);
				}
			}

			// Symbol objects without a refdes are translated as plain board geometry.
			TAllegroSymbolsView symbolsView = fAllegroFile.SymbolsView;
			fStatusHandler.PercentBegin(symbolsView.GetNoRefdesObjCount());

			pcbList = new List<RT_PCB.IPCB_Primitive>();
			int objCount1 = symbolsView.GetNoRefdesObjCount();
			for (int i = 0; i < objCount1; i++)
			{
				fStatusHandler.PercentInc(1);
				container = symbolsView.GetNoRefdesObj(i);
				TranslateObj(container, pcbList);
			}
			AddObjectsToBoard(pcbList);

			// Free pins are translated one by one after all the geometry.
			fStatusHandler.PercentBegin(symbolsView.FreePins.Count);
			int freePinCount = symbolsView.FreePins.Count;
			for (int i = 0; i < freePinCount; i++)
			{
				fStatusHandler.PercentInc(1);
				TAllegroPin freePad = symbolsView.FreePins[i];
				TranslateFreePin(freePad);
			}

			// Cleanup runs after every pad and net exists, and the pad caches are rebuilt last.
			CleanupBrokenPads();
			CleanupNetNames();

			fIBoard.RebuildPadCaches();
		}

		/// <summary>
		/// Moves a primitive from the multi layer to the keepout layer. Primitives on any other
		/// layer are left unchanged.
		/// </summary>
		private void CheckKeepoutLayer(RT_PCB.IPCB_Primitive prim)
		{
			if (prim.GetState_Layer().ToV7().IsMultiLayer())
			{
				prim.SetState_Layer(RT_PCB.TV6_Layer.eKeepOutLayer);
			}
		}

		/// <summary>
		/// Sends each list in a container to the matching creator, chosen by the class of the
		/// list's first object. Only regions and voids are appended to pcblist. Everything else is
		/// added to the board here, or by the keepout and room helpers.
		/// </summary>
		private void TranslateObj(TAllegroContainer aContainer, List<RT_PCB.IPCB_Primitive> pcblist)
		{
			List<TAllegroObj> allegroObjList;
			List<object> pcbObjList;

			allegroObjList = aContainer.GetConnect();
			if (allegroObjList.Count > 0)
			{
				pcbObjList = CreateLinesArcsTextShapes(allegroObjList);
				AddPCBObjectList(pcbObjList);
			}

			// ANTI ETCH on "ALL" is spread over all plane layers. ANTI ETCH on a signal layer goes
			// to the plane-layer variant. Anything else becomes lines, arcs, texts and shapes.
			allegroObjList = aContainer.GetNotConnect();
			if (allegroObjList.Count > 0)
			{
				TAllegroObj allegroObj = allegroObjList[0];
				if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ANTI ETCH") &&
					DXP.StringUtils.SameText(allegroObj.LayerName, "ALL"))
				{
					pcbObjList = CreateAntiEtchForAllPlaneLayers(allegroObjList);
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ANTI ETCH") && ConvertLayerNameToCylelorLayer(allegroObj.LayerName).IsSignalLayer())
				{
					pcbObjList = CreateAntiEtchForPlaneLayers(allegroObjList);
				}
				else
				{
					pcbObjList = CreateLinesArcsTextShapes(allegroObjList);
				}
				AddPCBObjectList(pcbObjList);
			}

			allegroObjList = aContainer.GetShape();
			if (allegroObjList.Count > 0)
			{
				TAllegroObj allegroObj = allegroObjList[0];
				// Package keepouts become rooms only on boards. In library mode they produce
				// nothing.
				if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "PACKAGE KEEPOUT"))
				{
					if (!fIsLibrary)
					{
						RT_PCB.IPCB_ConfinementConstraint room = CreateRoom(allegroObjList, false);
						AddObjectToBoard(room);
					}
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ROUTE KEEPOUT") ||
					DXP.StringUtils.SameText(allegroObj.AllegroClass, "VIA KEEPOUT"))
				{
					CreateComponentKeepout(allegroObjList, null, null, null, false);
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ANTI ETCH"))
				{
					if (DXP.StringUtils.SameText(allegroObj.LayerName, "ALL"))
					{
						pcbObjList = CreateAntiEtchForAllPlaneLayers(allegroObjList);
					}
					else
					{
						pcbObjList = CreateLinesArcsTextShapes(allegroObjList);
					}
					AddPCBObjectList(pcbObjList);
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "BOUNDARY"))
				{
					// BOUNDARY shapes become copper pours only when precalculated regions are not
					// being imported, and otherwise produce nothing. Voids that land on a layer
					// are passed back in pcblist.
					if (!this.AllegroFile.ImportPrecalculatedRegions)
					{
						pcbObjList = CreateCopperPour(allegroObjList);
						AddPCBObjectList(pcbObjList);

						List<TAllegroObj> pVoidList = aContainer.GetVoid();
						if (pVoidList.Count > 0)
						{
							List<RT_PCB.IPCB_Region> voidList = CreateVoids(pVoidList);
							int n = voidList.Count;
							for (int i = 0; i < n; i++)
							{
								RT_PCB.IPCB_Primitive obj = voidList[i];
								if (obj != null && obj.GetState_Layer() != RT_PCB.TV6_Layer.eNoLayer)
								{
									pcblist.Add(obj);
								}
							}
						}
					}
				}
				else if (!DXP.StringUtils.SameText(allegroObj.AllegroClass, "PLAN"))
				{
					if (allegroObjList.Count > 0)
					{
						RT_PCB.IPCB_Region region = CreateRegion(allegroObjList);
						if (region != null)
						{
							List<TAllegroObj> voidList = aContainer.GetVoid();
							if (voidList.Count > 0)
							{
								UpdateRegionWithVoids(region, CreateVoids(voidList));
							}

							RT_PCB.IPCB_Primitive pPrim = region;
							if (pPrim != null && pPrim.GetState_Layer() != RT_PCB.TV6_Layer.eNoLayer)
							{
								if (fIsLibrary)
								{
									RT_PCB.TCoordPoint locationOffset = new RT_PCB.TCoordPoint() { x = 0, y = 0 };
									//only concerns with 3D bodies
									CheckUpdate3DBody(region, allegroObj.LayerName, null, locationOffset, (allegroObj as TAllegroLine)?.PackageHeightMin, (allegroObj as TAllegroLine)?.PackageHeightMax);
								}
								pcblist.Add(pPrim);
							}
						}
					}
				}
			}

			allegroObjList = aContainer.GetPolygon();
			if (allegroObjList.Count > 0)
			{
				TAllegroObj allegroObj = allegroObjList[0];
				// A package keepin becomes a room in both board and library mode.
				if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "PACKAGE KEEPIN"))
				{
					RT_PCB.IPCB_ConfinementConstraint room = CreateRoom(allegroObjList, true);
					AddObjectToBoard(room);
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ROUTE KEEPIN"))
				{
					//ROUTE KEEPIN is not translated.
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "CONSTRAINT REGION"))
				{
					pcbObjList = CreateLinesArcsTextShapes(allegroObjList);
					AddPCBObjectList(pcbObjList);
				}
				else
				{
					// Board geometry on the outline or cutout layer stays as lines and arcs. Any
					// other polygon becomes a region.
					if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "BOARD GEOMETRY") &&
					   (DXP.StringUtils.SameText(allegroObj.LayerName, fAllegroFile.OutlineLayerName) ||
						DXP.StringUtils.SameText(allegroObj.LayerName, fAllegroFile.CutoutLayerName)))
					{
						pcbObjList = CreateLinesArcsTextShapes(allegroObjList);
						AddPCBObjectList(pcbObjList);
					}
					else
					{
						RT_PCB.IPCB_Region region = CreateRegion(allegroObjList);
						if (region != null)
						{
							List<TAllegroObj> voidList = aContainer.GetVoid();
							if (voidList.Count > 0)
							{
								UpdateRegionWithVoids(region, CreateVoids(voidList));
							}

							RT_PCB.IPCB_Primitive pPrim = region;
							if (pPrim != null && pPrim.GetState_Layer() != RT_PCB.TV6_Layer.eNoLayer)
							{
								// Regions on non-electrical layers become named regions.
								// Electrical regions keep their kind and, in library mode, get the
								// 3D body check.
								if (!pPrim.GetState_V7Layer().ToV7().IsElectricalLayer())
								{
									region.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_NamedRegion);
								}
								else
								{
									//This region SHOULD be dropped in if no 3D bodies info in this pad and "fIsLibrary" is true.
									//But we have to do this anyway
									//because Allegro API does not provide infomation of 3D bodies inside a padstack
									if (fIsLibrary)
									{
										RT_PCB.TCoordPoint locationOffset = new RT_PCB.TCoordPoint() { x = 0, y = 0 };
										//only concerns with 3D bodies
										CheckUpdate3DBody(region, allegroObj.LayerName, null, locationOffset, (allegroObj as TAllegroLine)?.PackageHeightMin, (allegroObj as TAllegroLine)?.PackageHeightMax);
									}
								}
								pcblist.Add(pPrim);
							}
						}
					}
				}
			}

			allegroObjList = aContainer.GetOther();
			if (allegroObjList.Count > 0)
			{
				TAllegroObj allegroObj = allegroObjList[0];
				// This branch makes a package keepout a room even in library mode, unlike the
				// shape branch above.
				if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "PACKAGE KEEPOUT"))
				{
					RT_PCB.IPCB_ConfinementConstraint room = CreateRoom(allegroObjList, false);
					AddObjectToBoard(room);
				}
				else if (DXP.StringUtils.SameText(allegroObj.AllegroClass, "ROUTE KEEPOUT") ||
						 DXP.StringUtils.SameText(allegroObj.AllegroClass, "VIA KEEPOUT"))
				{
					CreateComponentKeepout(allegroObjList, null, null, null, false);
				}
				else
				{
					pcbObjList = CreateOthers(allegroObjList);
					AddPCBObjectList(pcbObjList);
				}
			}
		}

		/// <summary>
		/// Sets pads up for an external stack: zero size on the signal layer family, no shape on
		/// any layer, and zero corner radius when the pad supports it. The location and name come
		/// from the pin.
		/// </summary>
		private void SetPadBaseProps(TAllegroPin pin, RT_PCB.IPCB_Pad pad)
		{
			pad.SetState_Mode(RT_PCB.TPadMode.ePadMode_ExternalStack);
			pad.SetState_XStackSizeOnLayer(PCB.V7_Layer.SignalLayerFamily().Data, 0);
			pad.SetState_YStackSizeOnLayer(PCB.V7_Layer.SignalLayerFamily().Data, 0);
			pad.SetState_XLocation(pin.Location.x);
			pad.SetState_YLocation(pin.Location.y);
			pad.SetState_Name(pin.PinNumber);
			pad.SetState_StackShapeOnLayer(PCB.V7_Layer.AllLayers().Data, RT_PCB.TShape.eNoShape);
			(pad as RT_PCB.IPCB_Pad2)?.SetState_StackCRPctOnLayer(PCB.V7_Layer.AllLayers().Data, 0);
		}

		/// <summary>
		/// Only pads with no hole are moved, to the top or bottom layer. Other layers and drilled
		/// pads are left unchanged.
		/// </summary>
		private void SetSimplePadLayer(RT_PCB.IPCB_Pad pad, PCB.V7_Layer layerV7)
		{
			if (pad.GetState_HoleSize() == 0)
			{
				if (layerV7.IsTopLayer())
				{
					pad.SetState_V7Layer(RT_PCB.TV6_Layer.eTopLayer.ToTV7());
				}
				else if (layerV7.IsBottomLayer())
				{
					pad.SetState_V7Layer(RT_PCB.TV6_Layer.eBottomLayer.ToTV7());
				}
			}
		}
	}
}
