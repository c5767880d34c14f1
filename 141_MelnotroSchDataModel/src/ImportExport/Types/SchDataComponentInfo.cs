/*
 * Mutable holder of a component's alias name, name, description, offset and part count, which
 * start as empty strings and zeros and are readable through properties or matching GetState_
 * getters. The multi-part naming method is fixed at construction and is used only when building
 * part names.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport.Types
{
	public class SchDataComponentInfo : IComponentInfo
	{
		private string aliasName;
		private string componentName;
		private string description;
		/// <summary>
		/// No property exposes this field; it is read only by GetPartName.
		/// </summary>
		private int multiPartNamingMethod;
		private int offset;
		private int partCount;

		public string AliasName
		{
			get
			{
				return aliasName;
			}
			set
			{
				aliasName = value;
			}
		}

		public string ComponentName
		{
			get
			{
				return componentName;
			}
			set
			{
				componentName = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public int Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		public int PartCount
		{
			get
			{
				return partCount;
			}
			set
			{
				partCount = value;
			}
		}

		public SchDataComponentInfo(int multiPartNamingMethod)
		{
			this.multiPartNamingMethod = multiPartNamingMethod;
			this.aliasName = string.Empty;
			this.componentName = string.Empty;
			this.description = string.Empty;
			this.offset = 0;
			this.partCount = 0;
		}

		/// <summary>
		/// Passes the stored naming method to SchDataUtils.BuildPartName, so the same part number
		/// can yield different names for different instances.
		/// </summary>
		public string GetPartName(int argPartNumber)
		{
			return SchDataUtils.BuildPartName(argPartNumber, multiPartNamingMethod);
		}

		public string GetState_AliasName()
		{
			return aliasName;
		}

		public string GetState_CompName()
		{
			return componentName;
		}

		public string GetState_Description()
		{
			return description;
		}

		public int GetState_Offset()
		{
			return offset;
		}

		public int GetState_PartCount()
		{
			return partCount;
		}
	}
}
