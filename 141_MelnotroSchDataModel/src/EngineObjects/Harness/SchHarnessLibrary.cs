/*
 * Holds the harness wires and shields of a harness library document and turns them into a
 * connection list on request. Construction allocates three connection arrays, and loading and
 * saving go through the binary harness serializer in the current file format.
 * GetState_HarnessWireConnections rebuilds its array on every call. It counts how many
 * harness-wire vertices sit at each location, and marks a location when a no-net shield pin sits
 * on it. The bus and wire arrays are returned exactly as they are.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.DatabaseSync;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils.Harness;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public class SchHarnessLibrary : SchLib, ISchHarnessLibrary, ISchLib, ISchDocument, IParametrizedGroup, IGraphicalObject, IBasicContainer, ISch_HarnessLibrary, ISch_Lib, ISch_Document, ISch_ParametrizedGroup, ISch_GraphicalObject, ISch_BasicContainer, IUniversalDocument
	{
		/// <summary>
		/// Each array is created once in the constructor and keeps its identity, so callers may
		/// hold the reference. Only the harness-wire array is refilled by code shown here.
		/// </summary>
		private ConnectionsArray BusConnections { get; }
		private ConnectionsArray WireConnections { get; }
		private ConnectionsArray HarnessWireConnections { get; }

		public SchHarnessLibrary(SchDataHarnessLibrary dataObject)
			: base(dataObject)
		{
			BusConnections = new ConnectionsArray(this);
			HarnessWireConnections = new ConnectionsArray(this);
			WireConnections = new ConnectionsArray(this);
		}

		/// <summary>
		/// Factory that callers are expected to use, because Init has to run after the constructor
		/// has finished.
		/// </summary>
		public static SchHarnessLibrary Create(SchDataHarnessLibrary dataObject)
		{
			SchHarnessLibrary schHarnessLibrary = new SchHarnessLibrary(dataObject);
			schHarnessLibrary.Init();
			return schHarnessLibrary;
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataHarnessLibrary);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eHarnessLibrary;
		}

		public override void LoadFromFile(string vfsAddress)
		{
			// A null path is replaced by an empty string before it is handed to the serializer.
			// Load passes false as its final flag where save passes true.
			HarnessSaveLoadUtils.Instance.LoadHarnessLibraryFile(this, vfsAddress ?? string.Empty, TSerializerType.eSerializeBinary, TFileFormatVersion.eCurrent, false);
		}

		public override void SaveToFile(string vfsAddress)
		{
			HarnessSaveLoadUtils.Instance.SaveHarnessLibraryFile(this, vfsAddress ?? string.Empty, TSerializerType.eSerializeBinary, TFileFormatVersion.eCurrent, true);
		}

		public IConnectionsArray GetState_WireConnections()
		{
			return WireConnections;
		}

		public IConnectionsArray GetState_BusConnections()
		{
			return BusConnections;
		}

		/// <summary>
		/// Recomputes the harness-wire connections from the first-level children each time it is
		/// called. It fills the same HarnessWireConnections instance and returns it.
		/// </summary>
		public IConnectionsArray GetState_HarnessWireConnections()
		{
			Dictionary<TLocation, (int, bool)> objectCountPerLocation = new Dictionary<TLocation, (int, bool)>();
			List<(TLocation, int, TSize, bool, bool)> list = new List<(TLocation, int, TSize, bool, bool)>();

			foreach (ISchHarnessWire harnessWire in ((IBasicContainer)this).GetObjects<ISchHarnessWire>(TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessWire))
			{
				int state_VerticesCount = harnessWire.GetState_VerticesCount();
				// Vertex indices are 1-based, running from 1 to the vertex count inclusive.
				for (int i = 1; i <= state_VerticesCount; i++)
				{
					TLocation state_Vertex = harnessWire.GetState_Vertex(i);
					// On a miss the entry is the default (0,false), so the update below stores
					// (1,false). Two wires that both have a vertex at one location leave that
					// location at (2,false). A wire that repeats a location among its own vertices
					// is counted once for each repeat.
					if (!objectCountPerLocation.TryGetValue(state_Vertex, out var entry))
					{
						objectCountPerLocation.Add(state_Vertex, (0, false));
					}

					objectCountPerLocation[state_Vertex] = (entry.Item1 + 1, entry.Item2);
				}
			}

			foreach (ISchHarnessShield harnessShield in ((IBasicContainer)this).GetObjects<ISchHarnessShield>(TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessShield))
			{
				// Only shields in the connect-to-no-net style take part here. All other shield
				// styles leave the dictionary unchanged.
				if (harnessShield.GetState_Style() == THarnessShieldStyle.eHarnessShieldStyleConnectToNoNet)
				{
					TLocation state_ShieldPinLocation = harnessShield.GetState_ShieldPinLocation();
					// A shield pin flags a location only when a wire vertex has already put that
					// location into the dictionary. The flag changes nothing but the bool, and the
					// vertex count is kept.
					if (objectCountPerLocation.TryGetValue(state_ShieldPinLocation, out var shieldEntry))
					{
						objectCountPerLocation[state_ShieldPinLocation] = (shieldEntry.Item1, true);
					}
				}
			}

			foreach (KeyValuePair<TLocation, (int, bool)> item in objectCountPerLocation)
			{
				// Each tuple carries the location, the vertex count, a zero size, false, and the
				// shield flag, in that order.
				list.Add((item.Key, item.Value.Item1, TSize.eZeroSize, false, item.Value.Item2));
			}

			HarnessWireConnections.UpdateConnections(list);
			return HarnessWireConnections;
		}
	}
}
