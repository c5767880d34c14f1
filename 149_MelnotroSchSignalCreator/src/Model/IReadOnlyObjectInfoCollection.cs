using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Project;
using Rt_Schematic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.Model
{
	public enum SignalType
	{
		eNormal = 0,
		eSub,
		eWide,
		eBus,
		eHarness,
		// Part 138's kinds with no declared kind of the same meaning: the signals of single traced
		// objects, unnamed signals and signals of no known type.
		Standalone,
		Unnamed,
		Unknown,
	}

	/// <summary>
	/// Read-only query surface over a typed object collection.
	/// </summary>
	public interface IReadOnlyObjectInfoCollection<T> where T : BaseObjectInfo
	{
		int Count { get; }

		bool All(Func<T, bool> predicate);

		bool Any();

		/// <summary>
		/// The TValue overloads filter by the type of the wrapped CoreObject value, not by the info
		/// type T.
		/// </summary>
		T Find<TValue>() where TValue : CoreObject;

		T Find<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject;

		/// <summary>
		/// get count of objects matching <paramref name="predicate"/>
		/// </summary>
		int GetCount(Func<T, bool> predicate);

		/// <summary>
		/// get count of objects <typeparamref name="TValue"/> only - quicker than using <see cref="GetCount(Func{T, bool})"/>
		/// </summary>
		int GetCount<TValue>() where TValue : CoreObject;

		T FindByType(TObjectId objectId);

		T FindById(Layer2Id id);

		T First();

		T Last();

		TValue FindValue<TValue>() where TValue : CoreObject;

		TValue FindValue<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject;

		IEnumerable<T> Where(Func<T, bool> predicate);

		IEnumerable<T> WhereType(TObjectId objectId);

		IEnumerable<CoreObject> Values();

		IEnumerable<TValue> ValuesWhere<TValue>(Func<TValue, bool> predicate) where TValue : CoreObject;

		/// <summary>
		/// Returns the List struct enumerator, so foreach avoids allocating an enumerator object.
		/// </summary>
		List<T>.Enumerator GetEnumerator();

		/// <summary>
		/// Gets the condensed read-only version of the current <see cref="ObjectInfoCollection{T}"/> instance.
		/// </summary>
		/// <returns>The <see cref="IReadOnlyList{T}"/> that represents the current <see cref="ObjectInfoCollection{T}"/> instance.</returns>
		IReadOnlyList<T> AsReadOnlyList();
	}
}
