/*
 * Turns the imported board's padstacks and pad references into pad and via objects on the target
 * board and adds them to a container primitive. ImportPadstack sends a padstack down the via path
 * or the pad path depending on IsPadstackIsVia. ImportPad and ImportPrimaryPad build a pad from a
 * pad reference. When CustomizePadGeometry cannot apply the first geometry as a simple shape,
 * CustomizeComplexPadGeometry builds shape primitives from geometry lists instead. Depending on
 * ImporterUtils.IsCustomPadShapeSupported, those primitives either become the pad's custom shape
 * or are added to the container as separate objects. CurrentComponent, set by callers, decides top
 * versus bottom handling and the pad angle.
 */
using SDKImporter.Common;
using System.Collections.Generic;
using System.Linq;
using CRLib.PCB;
using Importer_Zuken_PCB.PCB.SchematicReferences;
using PCB;
using SDK;
using SDKImporter.LogReport;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
abstract partial class PCBDocumentImporter : DocumentImporter
{

	/// <summary>
	/// Offsets pushed by SetPrimitivesOffset and removed by RevokeLastPrimitivesOffset;
	/// each push must be paired with a revoke.
	/// </summary>
	List<CoordPoint> primitivesOffsetStack = new List<CoordPoint>();

	Dictionary<string, V7_Layer> docLayersList = new Dictionary<string, V7_Layer>();

	protected PCBDocumentImporter(Project project, PCBDocument document, ImporterOptions options) : base(project, document, options) { }

	#region Часто используемые объекты
	/// <summary>
	/// Fetched from the board on first access and cached in layerStack, so later calls reuse the
	/// same stack object and the board must exist before the first call.
	/// </summary>
	protected IPCB_LayerStack_V7 LayerStack
	{
		get
		{
			if (layerStack == null)
			{
				layerStack = IPCB_BoardHelper.GetState_LayerStack_V7(MelnotroBoard);
			}
			return layerStack;
		}
	}

	#endregion

	#region Компонент (текущий)

	/// <summary>
	/// Текущий обрабатываемый компонент.
	/// </summary>
	/// <remarks>
	/// Не отражает фактическое текущее состояние движка, а определяет то, какой компонент мы "должны" обрабатывать.
	/// </remarks>
	public PCBComponent CurrentComponent { get; set; }

	#endregion

	#region Многократно используемые операции
	/// <summary>
	/// Получение имени слоя различными способами
	/// </summary>
	protected string GetLayerName(global::PCB.IV7_Layer layer)
	{
		// The argument must really be a V7_Layer, because the cast throws for any other
		// implementation of the interface.
		return GetLayerName((V7_Layer)layer);
	}

	protected string GetLayerName(global::PCB.V7_Layer layer)
	{
		// Resolves the layer through the lazily loaded LayerStack and returns the name that the
		// stack stores for it.
		return IPCB_LayerStack_V7Helper.GetState_LayerObject_V7(LayerStack, layer).GetState_LayerName();
	}

	/// <summary>
	/// Дополнительный механический слой Увеличить значение последнего использованного слоя на 1
	/// </summary>
	protected V7_Layer IncLastMechanicalLayer()
	{
		// Advances the shared lastMechanicalLayer by one and stores it, so successive calls hand
		// out consecutive mechanical layers. For example, if the last one is number 5, this
		// returns and remembers mechanical layer 6. lastMechanicalLayer must be set before the
		// first call.
		lastMechanicalLayer = IPCB_LayerUtilsHelper.MechanicalLayer(IPCB_ServerInterfaceHelper.LayerUtils(GlobalVars.PCBServer), (uint)(lastMechanicalLayer.N + 1));
		return lastMechanicalLayer;
	}
	#endregion

	/// <summary>
	/// Padstack variant: gives the pad a minimal round base, then walks the padstack's pad set
	/// layer by layer. Each layer gets zero size (NOCONNECT), a custom shape, or separate container
	/// primitives. p is passed by reference into CustomPadstackPreparePrimitive for the main layers
	/// only.
	/// </summary>
	void CustomizeComplexPadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPadstack padstack, ref rt_basic.TLocation p, ILogSection logSection)
	{
		V7_Layer melnotroLayer = new V7_Layer(TLayerConstant.cMultiLayer);
		Circle minCircle = new Circle();
		// Starts the pad as a circle of MinimalPadRadius at the padstack point on the multi-layer,
		// before any per-layer shapes replace it.
		minCircle.R = ZukenCoord(MinimalPadRadius);
		minCircle.Pt = padstack.Pt;
		CustomizePadGeometry(pcbPad, melnotroLayer, minCircle, logSection);

		TV6_Layer topBottom = TV6_Layer.eTopLayer;
		// Only placement side "B" counts as bottom. A missing component or any other side value
		// leaves the top layer.
		if (CurrentComponent != null && CurrentComponent.PlacementSide == "B")
		{
			topBottom = TV6_Layer.eBottomLayer;
		}

		// First pass over the pad set: it records which paste and solder layers the set maps
		// explicitly. Later steps only generate paste or solder shapes for layers not listed, and
		// only enable paste flags for listed ones.
		bool topPasteUsed = false, bottomPasteUsed = false,
			topSolderUsed = false, bottomSolderUsed = false;
		foreach (FootprintPadstackPadConnectStatus padSetItem in padstack.FootprintPadstack.PadSet)
		{
			V7_Layer pasteLayer;
			PadstackLayerConnectStatus connectStatus = PadstackLayerConnectStatus.UNKNOWN;
			// Entries whose layer cannot be resolved, or resolve to null, are ignored in both
			// passes.
			if (!FindCorrectLayerForBoardPadstack(padstack, padSetItem, out pasteLayer, out connectStatus)) continue;
			if (pasteLayer == null) continue;
			switch (pasteLayer.DEBUGV6LAYER)
			{
				case RT_PCB.TV6_Layer.eTopPaste: topPasteUsed = true; break;
				case RT_PCB.TV6_Layer.eTopSolder: topSolderUsed = true; break;
				case RT_PCB.TV6_Layer.eBottomPaste: bottomPasteUsed = true; break;
				case RT_PCB.TV6_Layer.eBottomSolder: bottomSolderUsed = true; break;
			}
		}

		// Keyed by layer, so only the first pad-set entry for a given layer is processed and later
		// duplicates are skipped.
		Dictionary<TV6_Layer, PadstackLayerConnectStatus> statuses = new Dictionary<TV6_Layer, PadstackLayerConnectStatus>();

		foreach (FootprintPadstackPadConnectStatus padSetItem in padstack.FootprintPadstack.PadSet)
		{
			V7_Layer paddingLayer;
			// Соединение по шаблону
			PadstackLayerConnectStatus connectStatus = PadstackLayerConnectStatus.UNKNOWN;
			if (!FindCorrectLayerForBoardPadstack(padstack, padSetItem, out paddingLayer, out connectStatus)) continue;
			if (paddingLayer == null) continue;
			// если такие слои уже были обработаны, то пропускаем их
			if (statuses.ContainsKey(paddingLayer.DEBUGV6LAYER)) continue;
			statuses.Add(paddingLayer.DEBUGV6LAYER, connectStatus);
			if (connectStatus == PadstackLayerConnectStatus.NOCONNECT)
			{
				// Заменить размер слоя штабеля
				pcbPad.SetState_XStackSizeOnLayer(paddingLayer, 0);
				pcbPad.SetState_YStackSizeOnLayer(paddingLayer, 0);
			}
			else
			{
				// Установить размер слоя штабеля
				List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
				double angle;
				if (CurrentComponent != null && CurrentComponent.PlacementSide == "B")
				{
					// Bottom-side angle: start from the pad angle relative to the component, then
					// flip it. After that, add the component angle less 180, or less 0 when the
					// component angle is 0. With component angle 30, FlipAngle's result gets 30 -
					// 180 = -150 added; with component angle 0 nothing is added. Null angles count
					// as 0.
					angle = System.Convert.ToDouble(padstack.Angle ?? 0) - System.Convert.ToDouble(CurrentComponent.Angle ?? 0);
					angle = FlipAngle(angle);
					double angle2 = System.Convert.ToDouble(CurrentComponent.Angle ?? 0);
					angle += angle2 - System.Convert.ToDouble((CurrentComponent.Angle ?? 0) == 0 ? 0 : 180);
				}
				else
				{
					// On the top side, or with no current component, the padstack angle is used
					// unchanged, and null becomes 0.
					angle = padstack.Angle ?? 0;
				}

				// Receives both the raw padstack angle and the side-adjusted angle.
				if (CreatePCBPrimitivesFromGeometryList(padSetItem.Pad.GeometryList, paddingLayer, padstack.Angle, angle, primitives))
				{
					if (ImporterUtils.IsCustomPadShapeSupported())
					{
						// Rotation is only set when the padstack carries an angle, so an unrotated
						// pad keeps its default.
						if (padstack.Angle != null)
						{
							pcbPad.SetState_Rotation(System.Convert.ToDouble(padstack.Angle ?? 0));
						}

						// Paste flags are only ever switched on here. A pad set without explicit
						// paste layers leaves the pad's existing setting untouched.
						IPCB_Pad4 pcbPad4 = pcbPad as IPCB_Pad4;
						if (topPasteUsed)
						{
							pcbPad4.SetState_IsTopPasteEnabled(topPasteUsed);
						}
						if (bottomPasteUsed)
						{
							pcbPad4.SetState_IsBottomPasteEnabled(bottomPasteUsed);
						}

						IPCB_CustomPadShape pcbPadShape = pcbPad as IPCB_CustomPadShape;
						pcbPad.SetState_StackShapeOnLayer(paddingLayer, TShape.eCustomShape);
						pcbPadShape.SetProperty_CustomShapeKind(paddingLayer, TShapeSubKind.eShape);

						// Если фигура одна, то просто обозначаем её регион в качестве фигуры контактной площадки
						if (primitives.Count == 1)
						{
							// A single primitive is used directly as the region of the custom
							// shape, so it has to be an IPCB_Region for this cast to succeed.
							pcbPadShape.SetProperty_CustomShape(paddingLayer, (IPCB_Region)primitives[0]);
						}
						// Если много, то скрепляем их вместе. Если переданные объекты не области, то MelnotroAPI сам преобразует
						// их в области
						else
						{
							// Several primitives are linked into one shared union on the pad. For
							// top or bottom copper the union is also shown on that side's solder
							// and paste layers.
							IPCB_Primitive2 pcbPrim2 = pcbPad as IPCB_Primitive2;
							pcbPrim2.CreateSharedUnion();
							IPCB_SharedUnion sharedUnion = IPCB_Primitive2Helper.GetState_SharedUnion(pcbPrim2);
							foreach (IPCB_Primitive primitive in primitives)
							{
								sharedUnion.LinkPrimitive(primitive);
							}
							if (paddingLayer.DEBUGV6LAYER == RT_PCB.TV6_Layer.eTopLayer)
							{
								sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopSolder));
								sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopPaste));
							}
							if (paddingLayer.DEBUGV6LAYER == RT_PCB.TV6_Layer.eBottomLayer)
							{
								sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomSolder));
								sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomPaste));
							}
						}
					}
					else
					{
						// Without custom pad shapes, each primitive is prepared for its layer and
						// side and then added to the container as a separate object.
						foreach (IPCB_Primitive primitivepColor in primitives)
						{
							CustomPadstackPreparePrimitive(primitivepColor, pcbContainer, topBottom, paddingLayer.DEBUGV6LAYER, ref p);
							AddPrimitiveToContainer(pcbContainer, primitivepColor, padstack);
						}
					}
				}
				else
				{
					// The layer stays recorded in statuses even when its shapes fail, so a later
					// entry for the same layer will not retry it.
					SDKImporter.LogReport.LogSectionHelper.AddWarning(
						logSection,
						"Cannot create shapes primitives from padstack {0}",
						padstack
					);
				}
				// Without custom pad shapes, top and bottom copper layers also get paste and
				// solder copies of the same geometry. This is skipped for any paste or solder
				// layer that the pad set already defines.
				if (!ImporterUtils.IsCustomPadShapeSupported())
				{
					if (paddingLayer.DEBUGV6LAYER == TV6_Layer.eTopLayer)
					{
						// A separate location is used here, so these extra paste and solder
						// primitives never change the caller's p.
						rt_basic.TLocation pt = new rt_basic.TLocation();
						if (!topPasteUsed)
						{
							// The list is replaced because it still holds the copper primitives
							// that were already handed to the container.
							primitives = new List<IPCB_Primitive>();
							CreatePCBPrimitivesFromGeometryList(padSetItem.Pad.GeometryList, new global::PCB.V7_Layer(TV6_Layer.eTopPaste), padstack.Angle, angle, primitives, true);
							foreach (IPCB_Primitive primitive in primitives)
							{
								CustomPadstackPreparePrimitive(primitive, pcbContainer, topBottom, TV6_Layer.eTopPaste, ref pt);
								AddPrimitiveToContainer(pcbContainer, primitive, padstack);
							}
						}
						if (!topSolderUsed)
						{
							primitives = new List<IPCB_Primitive>();
							CreatePCBPrimitivesFromGeometryList(padSetItem.Pad.GeometryList, new global::PCB.V7_Layer(TV6_Layer.eTopSolder), padstack.Angle, angle, primitives, true);
							foreach (IPCB_Primitive primitive in primitives)
							{
								CustomPadstackPreparePrimitive(primitive, pcbContainer, topBottom, TV6_Layer.eTopSolder, ref pt);
								AddPrimitiveToContainer(pcbContainer, primitive, padstack);
							}
						}
					}

					if (paddingLayer.DEBUGV6LAYER == TV6_Layer.eBottomLayer)
					{
						rt_basic.TLocation pt = new rt_basic.TLocation();
						if (!bottomPasteUsed)
						{
							primitives = new List<IPCB_Primitive>();
							CreatePCBPrimitivesFromGeometryList(padSetItem.Pad.GeometryList, new global::PCB.V7_Layer(TV6_Layer.eBottomPaste), padstack.Angle, angle, primitives, true);
							foreach (IPCB_Primitive primitive in primitives)
							{
								CustomPadstackPreparePrimitive(primitive, pcbContainer, topBottom, TV6_Layer.eBottomPaste, ref pt);
								AddPrimitiveToContainer(pcbContainer, primitive, padstack);
							}
						}

						if (!bottomSolderUsed)
						{
							primitives = new List<IPCB_Primitive>();
							CreatePCBPrimitivesFromGeometryList(padSetItem.Pad.GeometryList, new global::PCB.V7_Layer(TV6_Layer.eBottomSolder), padstack.Angle, angle, primitives, true);
							foreach (IPCB_Primitive primitive in primitives)
							{
								CustomPadstackPreparePrimitive(primitive, pcbContainer, topBottom, TV6_Layer.eBottomSolder, ref pt);
								AddPrimitiveToContainer(pcbContainer, primitive, padstack);
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Адаптация сложной геометрии сквозного контактного места и перенос её в семейство 3D-объектов, содержащихся в графическом объекте
	/// (Вариант для адаптации геометрии КМ из списка геометрий КМ библиотечного компонента - для КМ элементов)
	/// </summary>
	void CustomizeComplexPadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPadReference pad, Geometry geometry, ILogSection logSection)
	{
		V7_Layer layer;
		// Nothing happens if the pad's layer has no mapping or there is no footprint pad to take
		// geometry from.
		if (!MelnotroLayerByZukenLayer(pad.Layer, out layer)) return;

		if (pad.FootprintPad == null)
			return;

		// Приведение формы КП в соответствие библиотечному компоненту
		V7_Layer melnotroLayer = new V7_Layer(TLayerConstant.cMultiLayer);
		Circle minCircle = new Circle();
		minCircle.R = ZukenCoord(MinimalPadRadius);
		minCircle.Pt = pad.Pt;
		CustomizePadGeometry(pcbPad, melnotroLayer, minCircle, logSection);

		// 1. Запретить слоям пасты и маски использовать унаследованное расширение
		IPCB_Primitive2Helper.SetState_SolderMaskExpansionMode(pcbPad as IPCB_Primitive2, TMaskExpansionMode.eMaskExpansionMode_Manual);
		IPCB_Primitive2Helper.SetState_PasteMaskExpansionMode(pcbPad as IPCB_Primitive2, TMaskExpansionMode.eMaskExpansionMode_Manual);

		// 2. Заменить в IPCB_PadCache опережающие нули расширения слоя пасты и маски тем, что заставит MelnotroAPI
		// пересчитать вычисляемое значение, и укажем значения юольшие, чем опережающие нули
		TV7_PadCache cache = IPCB_PadHelper.GetState_Cache(pcbPad);
		// The cache copy is marked manual with zero expansions. It must be written back with
		// SetState_Cache before UpdateCache, or the update would work on the old values.
		cache.PasteMaskExpansionValid = TCacheState.eCacheManual;
		cache.SolderMaskExpansionValid = TCacheState.eCacheManual;
		cache.PasteMaskExpansion = 0;
		cache.SolderMaskExpansion = 0;
		cache.SolderMaskBottomExpansion = 0;

		pcbPad.SetState_Cache(cache);
		((IPCB_Pad2)pcbPad).UpdateCache();

		// 3. Перенести фигуры в семейство 3D-объектов, содержащихся в графическом объекте контактной площадки
		// 3.1. Фигуры для переноса в семейство берутся из библиотечного компонента

		SetPrimitivesOffset(MelnotroCoordX(pad.Pt.X), MelnotroCoordY(pad.Pt.Y));
		// The offset pushed just above is removed in finally, so the shared offset stack stays
		// balanced even if building the shapes throws.
		try
		{
			List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
			// Geometry comes from the footprint pad, and the pad angle serves as both the raw and
			// the adjusted angle.
			if (CreatePCBPrimitivesFromGeometryList(pad.FootprintPad.GeometryList, layer, pad.Angle, pad.Angle, primitives, true))
			{
				if (ImporterUtils.IsCustomPadShapeSupported())
				{
					if (pad.Angle != null)
					{
						pcbPad.SetState_Rotation(pad.Angle.Value);
					}

					// 3.1.2. Перенести фигуры в графический объект поверхности печатной платы
					IPCB_CustomPadShape pcbPadShape = pcbPad as IPCB_CustomPadShape;
					pcbPad.SetState_StackShapeOnLayer(layer, TShape.eCustomShape);
					pcbPadShape.SetProperty_CustomShapeKind(layer, TShapeSubKind.eShape);

					// Если фигура одна, то просто обозначаем её регион в качестве фигуры контактной площадки
					if (primitives.Count == 1)
					{
						pcbPadShape.SetProperty_CustomShape(layer, (IPCB_Region)primitives[0]);
					}
					// Если много, то скрепляем их вместе. Если переданные объекты не области, то MelnotroAPI сам преобразует
					// их в области
					else
					{
						IPCB_Primitive2 pcbPrim2 = pcbPad as IPCB_Primitive2;
						pcbPrim2.CreateSharedUnion();
						IPCB_SharedUnion sharedUnion = IPCB_Primitive2Helper.GetState_SharedUnion(pcbPrim2);
						foreach (IPCB_Primitive primitive in primitives)
						{
							sharedUnion.LinkPrimitive(primitive);
						}
						if (layer.DEBUGV6LAYER == TV6_Layer.eTopLayer)
						{
							sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopSolder));
							sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopPaste));
						}
						if (layer.DEBUGV6LAYER == TV6_Layer.eBottomLayer)
						{
							sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomSolder));
							sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomPaste));
						}

					}
				}
				else
				{
					foreach (IPCB_Primitive primitive in primitives)
					{
						// Unlike the padstack variant, primitives are added to the container
						// without a preparation step.
						AddPrimitiveToContainer(pcbContainer, primitive, pad);
					}
				}
			}
		}
		finally
		{
			RevokeLastPrimitivesOffset();
		}
	}

	/// <summary>
	/// Адаптация сложной геометрии КМ из списка геометрий КМ и перенос её в семейство 3D-объектов, содержащихся в графическом объекте
	/// (Вариант для адаптации геометрии технологического КМ из списка геометрий КП из элементов библиотечного компонента)
	/// </summary>
	void CustomizeComplexPadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPin pin, PCBSurface geometry, ILogSection logSection)
	{
		V7_Layer layer;
		// Pin variant: the layer comes from the surface rather than from a pad reference, and
		// nothing is done if it has no mapping.
		if (!MelnotroLayerByZukenLayer(geometry.Layer, out layer)) return;

		// Приведение формы КП в соответствие библиотечному компоненту
		V7_Layer melnotroLayer = new V7_Layer(TLayerConstant.cMultiLayer);
		Circle minCircle = new Circle();
		minCircle.R = ZukenCoord(MinimalPadRadius);
		minCircle.Pt = pin.Pt;
		CustomizePadGeometry(pcbPad, melnotroLayer, minCircle, logSection);

		// 1. Запретить слоям пасты и маски использовать унаследованное расширение
		IPCB_Primitive2Helper.SetState_SolderMaskExpansionMode(pcbPad as IPCB_Primitive2, TMaskExpansionMode.eMaskExpansionMode_Manual);
		IPCB_Primitive2Helper.SetState_PasteMaskExpansionMode(pcbPad as IPCB_Primitive2, TMaskExpansionMode.eMaskExpansionMode_Manual);

		// 2. Заменить в IPCB_PadCache опережающие нули расширения слоя пасты и маски тем, что заставит MelnotroAPI
		// пересчитать вычисляемое значение, и укажем значения юольшие, чем опережающие нули
		TV7_PadCache cache = IPCB_PadHelper.GetState_Cache(pcbPad);
		cache.PasteMaskExpansionValid = TCacheState.eCacheManual;
		cache.SolderMaskExpansionValid = TCacheState.eCacheManual;
		cache.PasteMaskExpansion = 0;
		cache.SolderMaskExpansion = 0;
		cache.SolderMaskBottomExpansion = 0;

		pcbPad.SetState_Cache(cache);
		((IPCB_Pad2)pcbPad).UpdateCache();

		// 3. Перенести фигуры в семейство 3D-объектов, содержащихся в графическом объекте контактной площадки
		// 3.1. Фигуры для переноса в семейство берутся из КМ списка геометрий КМ компонента
		List<IPCB_Primitive> primitives = new List<IPCB_Primitive>();
		// The single surface is wrapped as a one-item geometry list. Both angles are 0 and no
		// offset is pushed, so its coordinates are used as given.
		if (CreatePCBPrimitivesFromGeometryList(new GeometryList(geometry.Surface), layer, 0, 0, primitives, true))
		{
			if (ImporterUtils.IsCustomPadShapeSupported())
			{
				// 3.1.2. Перенести фигуры в графический объект поверхности печатной платы
				IPCB_CustomPadShape pcbPadShape = pcbPad as IPCB_CustomPadShape;
				pcbPad.SetState_StackShapeOnLayer(layer, TShape.eCustomShape);
				pcbPadShape.SetProperty_CustomShapeKind(layer, TShapeSubKind.eShape);

				// Если фигура одна, то просто обозначаем её регион в качестве фигуры контактной площадки
				if (primitives.Count == 1)
				{
					pcbPadShape.SetProperty_CustomShape(layer, (IPCB_Region)primitives[0]);
				}
				// Если много, то скрепляем их вместе. Если переданные объекты не области, то MelnotroAPI сам преобразует
				// их в области
				else
				{
					IPCB_Primitive2 pcbPrim2 = pcbPad as IPCB_Primitive2;
					pcbPrim2.CreateSharedUnion();
					IPCB_SharedUnion sharedUnion = IPCB_Primitive2Helper.GetState_SharedUnion(pcbPrim2);
					foreach (IPCB_Primitive primitive in primitives)
					{
						sharedUnion.LinkPrimitive(primitive);
					}
					if (layer.DEBUGV6LAYER == TV6_Layer.eTopLayer)
					{
						sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopSolder));
						sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eTopPaste));
					}
					if (layer.DEBUGV6LAYER == TV6_Layer.eBottomLayer)
					{
						sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomSolder));
						sharedUnion.ShowPrimitivesOnLayer(new V7_Layer(TV6_Layer.eBottomPaste));
					}
				}
			}
			else
			{
				foreach (IPCB_Primitive primitive in primitives)
				{
					// In container mode each primitive is tied to the pin and to the surface's
					// net.
					AddPrimitiveToContainer(pcbContainer, primitive, pin, geometry.Net);
				}
			}
		}
	}

	#region Через
	/// <summary>
	/// Создание начала отсчёта опорного контактного места
	/// </summary>
	/// <param name="padstack"> Шаблон контактного места, у которого создаётся опорное контактное место </param>
	/// <param name="logSection"> Протокол работы </param>
	/// <returns> Созданное перенесённое опорное контактное место в виде через, иначе null </returns>
	protected virtual IPCB_Via CreatePadstackPCBPrimitiveAsVia(PCBPadstack padstack, ILogSection logSection)
	{
		Condition.Check(padstack != null, "Padstack not assigned.");
		Condition.Check(padstack.Pt != null, "Pt of padstack not assigned.");

		// The new object is cast with as, so the via calls below depend on the created object
		// being a via.
		IPCB_Via via = CreatePCBObject(TObjectId.eViaObject) as IPCB_Via;

		via.SetState_XLocation(MelnotroCoordX(padstack.Pt.X));
		via.SetState_YLocation(MelnotroCoordY(padstack.Pt.Y));

		via.SetState_Mode(TPadMode.ePadMode_Simple);

		// The via is placed on the multi-layer. A padstack without a footprint padstack returns
		// here with position and layer set, but no hole or sizes.
		SetLayer(via, TV6_Layer.eMultiLayer);

		// Установить диаметр отверстия
		if (padstack.FootprintPadstack == null)
			return via;

		PCBFootprintHole hole = padstack.FootprintPadstack.Hole;
		if (hole != null)
		{
			Condition.Check(hole.Circle != null, "Hole circle not assigned.");
			Condition.Check(hole.Circle.R.HasValue, "Hole circle radius not assigned.");

			// The hole size is the diameter, twice the footprint radius, converted to board units.
			// A radius of 0.4 becomes a hole of 0.8 before conversion.
			via.SetState_HoleSize(MelnotroCoord(hole.Circle.R.Value * 2));
		}
		else
		{
			// A missing hole only logs a warning. The via is still returned and its layer sizes
			// are still set below.
			SDKImporter.LogReport.LogSectionHelper.AddWarning(logSection, "Hole not assigned for via created from padstack '{0}'.",
				padstack.FootprintPadstackName);
		}

		// Установить слои
		foreach (FootprintPadstackPadConnectStatus status in padstack.FootprintPadstack.PadSet)
		{
			V7_Layer layer;
			// Only connected pad-set entries on mapped layers set a size. The size is the diameter
			// of the first geometry when that geometry is a circle; any other first geometry, or
			// an empty list, logs a warning instead.
			if ((status.ConnectStatus == PadstackLayerConnectStatus.CONNECT) && MelnotroLayerByZukenLayer(status.Layer, out layer))
			{
				var sourceGeometry = status.Pad.GeometryList.FirstOrDefault();
				var targetCircle = sourceGeometry as Circle;
				if (targetCircle != null)
				{
					// Assumes the circle has a radius value, because R.Value is read without a
					// check.
					via.SetState_SizeOnLayer(layer, MelnotroCoord(targetCircle.R.Value * 2));
				}
				else
				{
					SDKImporter.LogReport.LogSectionHelper.AddWarning(logSection,
						"Cannot interpret geometry of via on the {0} layer as hole: {1}.", status.Layer, sourceGeometry);
				}
			}
		}

		return via;
	}
	#endregion

	#region КП
	/// <summary>
	/// Builds a simple pad with hole size 0 at the reference point on the given layer. Its name
	/// comes from the footprint pad, and its shape comes from the footprint geometry when there is
	/// any.
	/// </summary>
	protected IPCB_Pad CreatePadReferencePCBPrimitive(IPCB_Primitive pcbContainer, PCBPadReference pad, V7_Layer melnotroLayer, ILogSection logSection)
	{
		Condition.Check(pad != null, "Pad not assigned.");
		Condition.Check(pad.Pt != null, "Pt not assigned.");

		IPCB_Pad pcbPad = CreatePCBObject(TObjectId.ePadObject) as IPCB_Pad;

		if (pad.FootprintPad != null)
		{
			pcbPad.SetState_Name(pad.FootprintPad.Name);
		}
		if (pad.Angle != null)
		{
			// Rotation is applied before the location is set.
			pcbPad.RotateBy(pad.Angle.Value);
		}
		pcbPad.SetState_XLocation(MelnotroCoordX(pad.Pt.X));
		pcbPad.SetState_YLocation(MelnotroCoordY(pad.Pt.Y));

		pcbPad.SetState_Mode(TPadMode.ePadMode_Simple);

		// Диаметр отверстия
		pcbPad.SetState_HoleSize(0);

		SetLayer(pcbPad, melnotroLayer);

		if (pad.FootprintPad != null)
		{
			// Адаптация размера, формы, материала и позиционирования КМ
			// По упоминаниям в файла спецификации на формат: Pad->RoundInfoAddr
			V7_Layer ml = new V7_Layer(TLayerConstant.cMultiLayer);
			// Only the first footprint geometry is tried as a simple shape. If that fails,
			// CustomizeComplexPadGeometry rebuilds the shape from the whole geometry list.
			Geometry r = pad.FootprintPad.GeometryList.FirstOrDefault();
			if (r != null && !CustomizePadGeometry(pcbPad, ml, r, logSection))
			{
				// Для технологических контактных мест 43-го формата используется адаптация КМ из списка геометрий КП
				CustomizeComplexPadGeometry(pcbContainer, pcbPad, pad, r, logSection);
			}
		}

		return pcbPad;
	}
	/// <summary>
	/// Same as ImportPad, but the pin name, when a pin is given, overrides the footprint pad name
	/// set during creation.
	/// </summary>
	bool ImportPrimaryPad(IPCB_Primitive pcbContainer, PCBPadReference pad, PCBPin pin, ILogSection logSection)
	{
		V7_Layer layer;
		if (!MelnotroLayerByZukenLayer(pad.Layer, out layer))
		{
			return false;
		}

		IPCB_Pad primitive = CreatePadReferencePCBPrimitive(pcbContainer, pad, layer, logSection);
		if (primitive != null)
		{
			if (pin != null)
			{
				primitive.SetState_Name(pin.Name);
			}
			AddPrimitiveToContainer(pcbContainer, primitive, pad);
			return true;
		}
		return false;
	}

	#region Второстепенные КП
	/// <summary>
	/// Creates no pad object, only the shape primitives of the footprint pad. It returns false when
	/// none were produced: no footprint pad, an unmapped layer, or failed conversion.
	/// </summary>
	bool ImportSecondaryPad(IPCB_Primitive pcbContainer, PCBPadReference pad, ILogSection logSection)
	{
		Condition.Check(pad != null, "Pad not assigned.");

		// Сложная геометрия
		List<IPCB_Primitive> shapesPrimitives = new List<IPCB_Primitive>();
		CreateShapesPCBPrimitives(pad, shapesPrimitives, logSection);

		if (shapesPrimitives.Any())
		{
			foreach (var primitive in shapesPrimitives)
			{
				AddPrimitiveToContainer(pcbContainer, primitive, pad);
			}
			return true;
		}
		return false;
	}
	#endregion

	#endregion

	#region Опорные КП
	/// <summary>
	/// Via-type padstacks become vias, everything else becomes pads. If via creation returns null,
	/// the method returns false and does not fall back to a pad.
	/// </summary>
	bool ImportSecondaryPadstack(IPCB_Primitive pcbContainer, PCBPadstack padstack, ILogSection logSection)
	{
		Condition.Check(padstack != null, "Padstack not assigned.");

		if (IsPadstackIsVia(padstack))
		{
			IPCB_Via pcbVia = CreatePadstackPCBPrimitiveAsVia(padstack, logSection);
			if (pcbVia != null)
			{
				AddPrimitiveToContainer(pcbContainer, pcbVia, padstack);
				return true;
			}
		}
		else
		{
			IPCB_Pad primitive = CreatePadstackPCBPrimitive(pcbContainer, padstack, logSection);
			if (primitive != null)
			{
				AddPrimitiveToContainer(pcbContainer, primitive, padstack);
				return true;
			}
		}
		return false;
	}

	protected bool ImportPrimaryPadstack(IPCB_Primitive pcbContainer, PCBPadstack padstack, ILogSection logSection)
	{
		Condition.Check(padstack != null, "Padstack not assigned.");

		// Always builds a pad, even for a via-type padstack, and returns true once the pad is
		// added to the container.
		IPCB_Pad primitive = CreatePadstackPCBPrimitive(pcbContainer, padstack, logSection);
		if (primitive != null)
		{
			AddPrimitiveToContainer(pcbContainer, primitive, padstack);
			return true;
		}
		return false;
	}

	protected PCBPadReference GetPrimaryPad(IEnumerable<PCBPadReference> pads)
    {
        // The first item in enumeration order is primary; an empty sequence gives null.
        return pads.FirstOrDefault();
    }

    protected PCBPadstack GetPrimaryPadstack(IEnumerable<PCBPadstack> padstacks)
    {
        return padstacks.FirstOrDefault();
    }
    /// <summary>
    /// Returns false without creating anything when the pad's layer has no mapping.
    /// </summary>
    protected bool ImportPad(IPCB_Primitive pcbContainer, PCBPadReference pad, ILogSection logSection)
    {
        V7_Layer layer;
        if (!MelnotroLayerByZukenLayer(pad.Layer, out layer))
        {
            return false;
        }

        IPCB_Pad primitive = CreatePadReferencePCBPrimitive(pcbContainer, pad, layer, logSection);
        if (primitive != null)
        {
            AddPrimitiveToContainer(pcbContainer, primitive, pad);
            return true;
        }
        return false;
    }

    protected bool ImportPadstack(IPCB_Primitive pcbContainer, PCBPadstack padstack, ILogSection logSection)
    {
        Condition.Check(padstack != null, "Padstack not assigned.");

        // Via-type padstacks go through ImportSecondaryPadstack, which checks the type again and
        // creates a via; all others become pads.
        if (IsPadstackIsVia(padstack))
        {
            return ImportSecondaryPadstack(pcbContainer, padstack, logSection);
        }
        else
        {
            return ImportPrimaryPadstack(pcbContainer, padstack, logSection);
        }
    }
    #endregion

    #region Фигуры КП
    /// <summary>
    /// Appends to the caller's list rather than replacing it. Nothing is added when the pad has no
    /// footprint pad or its layer has no mapping, and failed conversion only logs a warning.
    /// </summary>
    protected void CreateShapesPCBPrimitives(PCBPadReference pad, List<IPCB_Primitive> primitives, ILogSection logSection)
    {
        Condition.Check(pad != null, "Padstack not assigned.");
        Condition.Check(pad.Pt != null, "Pt of padstack not assigned.");

        // Если не указан библиотечный элемент, то нет шаблона контактного места (нетехнологическое КМ)
        if (pad.FootprintPad == null) return;

        V7_Layer layer;
        if (!MelnotroLayerByZukenLayer(pad.Layer, out layer)) return;

        // Shapes are built relative to the pad position by pushing it as the current offset. The
        // finally block pops it again even when conversion throws.
        SetPrimitivesOffset(MelnotroCoordX(pad.Pt.X), MelnotroCoordY(pad.Pt.Y));
        try
        {
            if (!CreatePCBPrimitivesFromGeometryList(pad.FootprintPad.GeometryList, layer, pad.Angle, pad.Angle, primitives))
            {
                SDKImporter.LogReport.LogSectionHelper.AddWarning(logSection,
                    "Cannot create shapes primitives from pad {0}",
                    pad);
            }
        }
        finally
        {
            RevokeLastPrimitivesOffset();
        }
    }
    #endregion

    /// <summary>
    /// Hides the base property and casts it, so it throws if the base document is not this
    /// PCBDocument type.
    /// </summary>
    protected new CRLib.PCB.PCBDocument Document { get => (PCBDocument)base.Document; }
}
}
