/*
 * Mutable record for one layer: identity, flags, type, revision and an open-ended property
 * dictionary. LayerId keys a layer by its Id together with the Id of its stack.
 */
using System;
using System.Collections.Generic;

using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager
{
	public class LayerData : ILayerData
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public bool IsEnabled { get; set; }
		public bool IsShared { get; set; }
		public bool HasPrimitives { get; set; }
		public Guid TypeId { get; set; }
		public Guid RevisionId { get; set; }
		public DateTime RevisionDate { get; set; }

		/// <summary>
		/// The interface gets the same dictionary instance, typed read-only, so any change made
		/// through Properties shows up there too.
		/// </summary>
		IReadOnlyDictionary<string, object> IEntityDefinition.Properties => Properties;
		
		public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
	}

	public struct LayerId
	{
		public LayerId(Guid id, Guid stackId)
		{
			Id = id;
			StackId = stackId;
		}

		public Guid Id { get; }
		public Guid StackId { get; }

		public override string ToString()
		{
			// The text labels Id as MasterLayerId.
			return $"MasterLayerId={Id}, StackId={StackId}";
		}

		public override bool Equals(object obj)
		{
			// Equal only when Id and StackId both match; null or any other type gives false.
			if (obj is LayerId key)

				if (Id.Equals(key.Id))
					return StackId.Equals(key.StackId);
			return false;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode() ^ StackId.GetHashCode();
		}

		public static bool operator ==(LayerId left, LayerId right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(LayerId left, LayerId right)
		{
			return !(left == right);
		}
	}
}
