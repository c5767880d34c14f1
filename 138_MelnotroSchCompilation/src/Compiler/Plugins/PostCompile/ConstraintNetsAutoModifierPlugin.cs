/*
 * Base class for the post-compile constraint-net plugins, supplying a shared NLog logger and a
 * connectivity hash of a flattened signal. The hash combines each object's identity (connection
 * ids for connection links, object ids otherwise), its hierarchy path, and optionally its bus
 * index, harness path and repeat value, followed by the signal's pins. The derived plugins treat
 * equal hashes as unchanged connectivity.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	using Base.ObjectPooling;
	using Core.Design;
	using Layer2Base.Design.Interfaces;
	using NLog;
	using SignalCreator.Model;
	using Utils;


	public abstract class ConstraintNetsAutoModifierPlugin : IPostCompilerPlugin
	{
		protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#region Constructors

		protected ConstraintNetsAutoModifierPlugin() {}

		#endregion

		#region Public Methods and Operators

		public abstract string Name { get; }

		public abstract void Execute(PostCompilerPluginsInput input);

		#endregion

		#region Methods

		/// <summary>
		/// Per-object hashes are added together, so the order of objects or pins does not change
		/// the result. The multiply by 31 before each loop separates the object sum from the pin
		/// sum, and unchecked lets the arithmetic wrap on overflow instead of throwing.
		/// </summary>
		protected static int GetHashCodeForNetsComparison(SignalInfo signal)
		{
			var hash = 19;

			unchecked
			{
				hash *= 31;
				foreach (var obj in signal.Objects)
				{
					hash += GetHashCodeForNetsComparison(obj);
				}

				hash *= 31;
				foreach (var pin in signal.GetAllPins())
				{
					// The cast routes pins through the base-object overload, so the bus, harness
					// and repeat parts are not hashed for them.
					hash += GetHashCodeForNetsComparison((BaseObjectInfo) pin);
				}
			}

			return hash;
		}

		/// <summary>
		/// Extends the base-object hash with the optional fields. Each field that is null leaves
		/// the hash unchanged.
		/// </summary>
		private static int GetHashCodeForNetsComparison(ObjectInfo obj)
		{
			int hash = GetHashCodeForNetsComparison((BaseObjectInfo) obj);
			unchecked
			{
				if (obj.BusSignalIndex.HasValue)
				{
					hash = hash * 31 + obj.BusSignalIndex.Value.GetHashCode();
				}

				if (obj.HarnessEntriesPath is not null)
				{
					hash = hash * 31 + obj.HarnessEntriesPath.GetHashCode();
				}

				if (obj.RepeatValue.HasValue)
				{
					hash = hash * 31 + obj.RepeatValue.Value.GetHashCode();
				}
			}

			return hash;
		}

		private static int GetHashCodeForNetsComparison(BaseObjectInfo baseObj)
		{
			var hash = 19;
			unchecked
			{
				var rootObject = baseObj.Value;
				// For a connection link that has a local signal, the ids of its non-empty
				// connections are summed without regard to order. Without a local signal, only the
				// link's own id is used.
				if (rootObject is ConnectionLink connectionLink)
				{
					if (baseObj.LocalSignal is { } signal)
					{
						hash *= 31;

						// The scope is passed by ref to GetConnections and disposed in finally, so
						// it is released even if enumeration throws.
						PooledObjectsReturnScope disposeScope = new PooledObjectsReturnScope();
						try
						{
							foreach (Core.Design.Connection connection in connectionLink.GetConnections(signal.SchematicData.CoreObjectProvider, ref disposeScope))
							{
								if (connection is IConnectionEmpty)
								{
									continue;
								}

								hash += connection.Id.GetHashCode();
							}
						}
						finally
						{
							disposeScope.Dispose();
						}
					}
					else
					{
						hash = hash * 31 + connectionLink.Id.GetHashCode();
					}
				}
				else
				{
					hash = hash * 31 + rootObject.Id.GetHashCode();
				}

				// Including the hierarchy path gives different hashes for the same object under
				// different hierarchy paths.
				hash = hash * 31 + baseObj.HierarchyPath.GetHashCode();
			}

			return hash;
		}

		#endregion
	}
}
