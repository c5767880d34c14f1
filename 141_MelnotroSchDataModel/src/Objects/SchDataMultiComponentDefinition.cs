using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Collections.Generic;
namespace Melnotro.Sch.DataModel.Objects
{
	/// <summary>
	/// Ordered child list with a lazily rebuilt map from unique id to list position. Every mutation
	/// clears IsObjectCacheValid, and the map is rebuilt on the next IndexOf.
	/// </summary>
	public class SchDataMultiComponentDefinition
	{
		private List<ISchDataObject> objectList;

		public IReadOnlyList<ISchDataObject> ObjectList => objectList;

		private Dictionary<string, int> ObjectListCache { get; set; }

		private bool IsObjectCacheValid { get; set; }

		public void Add(ISchDataObject obj)
		{
			// The list and the position map are created together on the first Add, so IndexOf
			// returns -1 until something has been added.
			if (objectList == null)
			{
				objectList = new List<ISchDataObject>();
				ObjectListCache = new Dictionary<string, int>();
			}
			objectList.Add(obj);
			IsObjectCacheValid = false;
		}

		public void Insert(int index, ISchDataObject obj)
		{
			// Before the first Add the list is null and the insert is silently dropped. When the
			// list exists, an index outside 0..Count throws from List.Insert.
			objectList?.Insert(index, obj);
			IsObjectCacheValid = false;
		}

		public void MoveObjectToIndex(int index, ISchDataObject obj)
		{
			if (objectList != null)
			{
				// The object is removed before the index is clamped, so the index refers to the
				// list without it. If obj was not present it is simply inserted.
				objectList.Remove(obj);
				index = MathHelper.Clamp(index, 0, objectList.Count);
				objectList.Insert(index, obj);
				IsObjectCacheValid = false;
			}
		}

		public void MoveObjectToBeginning(ISchDataObject obj)
		{
			if (objectList != null)
			{
				objectList.Remove(obj);
				objectList.Insert(0, obj);
				IsObjectCacheValid = false;
			}
		}

		public void MoveObjectToEnd(ISchDataObject obj)
		{
			if (objectList != null)
			{
				objectList.Remove(obj);
				objectList.Add(obj);
				IsObjectCacheValid = false;
			}
		}

		public void MoveObjectBeforeReference(ISchDataObject obj, ISchDataObject referenceObj)
		{
			if (objectList == null)
			{
				return;
			}
			int referenceIndex = objectList.IndexOf(referenceObj);
			int objectIndex = objectList.IndexOf(obj);
			// The reference position is read before obj is removed. If obj sat earlier in the
			// list, everything shifts left by one, so the position is moved back by one as well.
			if (referenceIndex != -1 && objectList.Remove(obj))
			{
				if (objectIndex < referenceIndex)
				{
					referenceIndex--;
				}
				objectList.Insert(referenceIndex, obj);
				IsObjectCacheValid = false;
			}
		}

		public void MoveObjectBehindReference(ISchDataObject obj, ISchDataObject referenceObj)
		{
			if (objectList == null)
			{
				return;
			}
			int referenceIndex = objectList.IndexOf(referenceObj);
			int objectIndex = objectList.IndexOf(obj);
			// Same shift as above applies. If obj was before the reference, referenceIndex is moved back by
			// one so referenceIndex + 1 is directly behind the reference's new position.
			if (referenceIndex != -1 && objectList.Remove(obj))
			{
				if (objectIndex < referenceIndex)
				{
					referenceIndex--;
				}
				objectList.Insert(referenceIndex + 1, obj);
				IsObjectCacheValid = false;
			}
		}

		public void MoveObjectsOfTypesToFront(HashSet<TObjectId> ids)
		{
			SchContainerUtils.MoveObjectsOfTypesToFront(objectList, ids);
			IsObjectCacheValid = false;
		}

		public void Remove(ISchDataObject obj)
		{
			objectList?.Remove(obj);
			IsObjectCacheValid = false;
		}

		/// <summary>
		/// Lookup goes by unique id, not by reference. Two objects sharing an id resolve to the
		/// same stored position.
		/// </summary>
		public int IndexOf(ISchDataObject obj)
		{
			CheckObjectCache();
			if (ObjectListCache != null && ObjectListCache.TryGetValue(obj.GetUniqueId(), out var value))
			{
				return value;
			}
			return -1;
		}

		private void CheckObjectCache()
		{
			if (!IsObjectCacheValid && ObjectListCache != null)
			{
				IsObjectCacheValid = true;
				ObjectListCache.Clear();
				for (int i = 0; i < objectList.Count; i++)
				{
					// A duplicate unique id, or several objects with an empty id, keep the first
					// stored position.
					if (!ObjectListCache.ContainsKey(objectList[i].GetUniqueId()))
					{
						ObjectListCache.Add(objectList[i].GetUniqueId(), i);
					}
				}
			}
		}
	}
}
