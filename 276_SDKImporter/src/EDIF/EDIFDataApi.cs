/*
 * Stores a parsed EDIF document as a tree of EDIFNode objects. Each node is one parenthesised list
 * whose first value is its name and whose other values are its arguments, with nested lists as
 * children that link back through Parent. The value and child lists are created only on first use,
 * and reads treat a missing list as empty. Tag holds an integer that the loader fills with source
 * line numbers. Name checks throw EDIFException for an unnamed node instead of returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CRLib.SCH;

namespace EDIF
{
	/// <summary>
	/// Represents node of EDIF tree=document
	/// </summary>
	class EDIFNode : SDKImporter.Zuken.CR5000.ZukenFileData
	{
		#region Node fields

		private List<string> values;
		private List<EDIFNode> childs;

		#endregion

		#region Constructor

		public EDIFNode(int tag)
		{
			Tag = tag;
		}

		#endregion

		#region Node properties

		public int Tag { get; set; }

		public EDIFNode Parent { get; set; }
		
		public string Name
		{
			get 
			{ 
				if (ValueCount > 0)
				{
					return values[0];
				}
				return null; 
			}
			set 
			{ 
				if (values == null)
				{
					values = new List<string>();
					values.Add(value);
				}
				else
				{
					values[0] = value;
				}
			}
		}

		public bool NameIs(string name, StringComparison comparison = StringComparison.OrdinalIgnoreCase)
		{
			// Defaults to a case-insensitive ordinal comparison. Because an unnamed node throws
			// here, NameIn, CheckName and FindChildrenByName also throw when they meet one.
			if (string.IsNullOrEmpty(Name))
			{
				throw new EDIFException(string.Format("Unrecognized node name of {0}.", this));
			}
			return Name.Equals(name, comparison);
		}

		public bool NameIn(params string[] names)
		{
			foreach (var name in names)
			{
				if (NameIs(name))
					return true;
			}
			return false;
		}

		public bool IsUniqueChildNames()
		{
			if (childs != null)
			{
				HashSet<string> names = new HashSet<string>();
				foreach (var child in childs)
				{
					// HashSet accepts null once, so two unnamed children count as duplicates.
					if (!names.Add(child.Name))
					{
						return false;
					}
				}
			}
			return true;
		}

		public void CheckName(string name)
		{
			if (!NameIs(name))
			{
				throw new EDIFException(string.Format("Incorrect node name: {0}. Expected name: {1}.", Name, name));
			}
		}

		public void CheckName(params string[] names)
		{
			if (!NameIn(names))
			{
				throw new EDIFException(string.Format("Incorrect node name: {0}. Expected one of the: {1}.", Name, string.Join(", ", names)));
			}
		}

		#endregion

		#region Node values

		public int ValueCount
		{
			get
			{ 
				return values != null ? values.Count : 0;
			}
		}

		public void AddValue(string value)
		{
			if (values == null)
			{
				values = new List<string>();
			}
			values.Add(value);
		}

		public bool GetValue(int valueIndex, out string value)
		{
			// An index past the end yields false and a null value instead of an exception.
			if (valueIndex < ValueCount)
			{
				value = values[valueIndex];
				return true;
			}
			value = null;
			return false;
		}

		public int? GetValueInt(int valueIndex)
		{
			// Returns null when the value is missing or is not an integer: "12" gives 12, while
			// "1.5" gives null.
			if (GetValue(valueIndex, out string doubleValue))
			{
				if (int.TryParse(doubleValue, out int value))
					return value;
			}
			return null;
		}

		public string GetValue(int valueIndex)
		{
			if (GetValue(valueIndex, out string value))
			{
				return value;
			}
			return null;
		}

		public delegate void IterateNodeValuesDelegate(EDIFNode node, string value);
		public void IterateValues(IterateNodeValuesDelegate dlg)
		{
			if (values != null)
			{
				foreach (var value in values)
				{
					dlg(this, value);
				}
			}
		}

		#endregion

		#region Node children

		public List<EDIFNode> Childs
		{
			get 
			{ 
				// Nodes without children share one static empty list. New children must go through
				// AddChild, which also sets Parent.
				return childs != null ? childs : EmptyList; 
			}
		}

		public int ChildCount 
		{
			get 
			{
				return childs != null ? childs.Count : 0; 
			}
		}

		public EDIFNode AddChild(int tag)
		{
			var child = new EDIFNode(tag);
			child.Parent = this;
			if (childs == null)
				childs = new List<EDIFNode>();
			childs.Add(child);
			return child;
		}

		public IEnumerable<EDIFNode> FindChildrenByName(string name)
		{
			return Childs.Where(child => child.NameIs(name));
		}

		public delegate void IterateNodeChildsDelegate(EDIFNode node, EDIFNode child);
		public void IterateChilds(IterateNodeChildsDelegate dlg)
		{
			if (childs != null)
			{
				foreach (var child in childs)
				{
					dlg(this, child);
				}
			}
		}

		public delegate void IterateNodeChildsDelegate2(EDIFNode node, EDIFNode child, ref bool doBreak);
		public void IterateChilds(IterateNodeChildsDelegate2 dlg)
		{
			if (childs != null)
			{
				bool doBreak = false;
				foreach (var child in childs)
				{
					dlg(this, child, ref doBreak);
					// Setting doBreak stops the loop after the current child.
					if (doBreak)
						return;
				}
			}
		}

		private static readonly List<EDIFNode> EmptyList = new List<EDIFNode>();

		#endregion

		#region Object.ToString override

		public override string ToString()
		{
			// Returns null for a node that has no values.
			return Name;
		}

		#endregion
	}

	class EDIFException : Exception
	{
		public EDIFException(string message)
			: base(message)
		{
		}
	}
}
