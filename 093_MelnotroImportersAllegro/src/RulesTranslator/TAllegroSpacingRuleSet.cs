/*
 * Holds two square tables of clearance values as strings, with one cell for each pair of object
 * clearance kinds. It reports whether each table is empty and gives a semicolon-separated text
 * form of each.
 */
using System;


namespace Melnotro.Importers.Allegro.RulesTranslator
{
	public class TAllegroSpacingRuleSet : IAllegroRuleSet
	{
		internal static readonly RT_PCB.TObjectClearanceId[] ObjectClearance = (RT_PCB.TObjectClearanceId[])Enum.GetValues(typeof(RT_PCB.TObjectClearanceId));
		private static readonly int ObjectClearanceCount = ObjectClearance.Length;

		public TConstraintReference Reference;
		/// <summary>
		/// Cells are indexed by casting the enum value to int, which stays in bounds only while the
		/// enum values run from zero without gaps.
		/// </summary>
		public string[,] DNClearanceData = new string[ObjectClearanceCount, ObjectClearanceCount];
		public string[,] SNClearanceData = new string[ObjectClearanceCount, ObjectClearanceCount];

		public TAllegroSpacingRuleSet(string aName)
		{
			Name = aName;

			// Every cell starts as an empty string, so both empty checks report true until a value
			// is set.
			foreach (RT_PCB.TObjectClearanceId objClear1 in ObjectClearance)
				foreach (RT_PCB.TObjectClearanceId objClear2 in ObjectClearance)
				{
					DNClearanceData[(int)objClear1, (int)objClear2] = "";
					SNClearanceData[(int)objClear1, (int)objClear2] = "";
				}
		}

		public string Name { get; }

		public bool EmptyDN => GetEmptyDN();

		public bool EmptySN => GetEmptySN();

		public string AsStringSN => GetSNAsString();
		public string AsStringDN => GetDNAsString();

		/// <summary>
		/// Returns false at the first cell that is neither null nor empty.
		/// </summary>
		private bool GetEmptyDN()
		{
			foreach (RT_PCB.TObjectClearanceId objClear1 in ObjectClearance)
				foreach (RT_PCB.TObjectClearanceId objClear2 in ObjectClearance)
				{
					if (!String.IsNullOrEmpty(DNClearanceData[(int)objClear1, (int)objClear2]))
						return (false);
				}

			return (true);
		}

		private bool GetEmptySN()
		{
			foreach (RT_PCB.TObjectClearanceId objClear1 in ObjectClearance)
				foreach (RT_PCB.TObjectClearanceId objClear2 in ObjectClearance)
				{
					if (!String.IsNullOrEmpty(SNClearanceData[(int)objClear1, (int)objClear2]))
						return (false);
				}

			return (true);
		}

		/// <summary>
		/// Writes the reference name and then every cell row by row, each followed by a semicolon.
		/// For example, with two clearance kinds and all cells empty, the result is the name
		/// followed by five semicolons.
		/// </summary>
		private string GetDNAsString()
		{
			String strRes = this.Reference.Name + ";";

			foreach (RT_PCB.TObjectClearanceId objClear1 in ObjectClearance)
				foreach (RT_PCB.TObjectClearanceId objClear2 in ObjectClearance)
				{
					strRes = strRes + DNClearanceData[(int)objClear1, (int)objClear2] + ";";
				}

			return strRes;
		}

		private string GetSNAsString()
		{
			String strRes = this.Reference.Name + ";";

			foreach (RT_PCB.TObjectClearanceId objClear1 in ObjectClearance)
				foreach (RT_PCB.TObjectClearanceId objClear2 in ObjectClearance)
				{
					strRes = strRes + SNClearanceData[(int)objClear1, (int)objClear2] + ";";
				}

			return strRes;
		}
	}
}
