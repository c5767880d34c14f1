/*
 * Supplies comparison callbacks over untyped objects for pins, sheet symbols, implementations,
 * parts, hierarchy objects and logical classes, mostly through AlphaNumericDelphiLikeComparator.
 * It also holds bus-connector detection and two small string helpers. A null on either side gives
 * 0. Methods with a direct cast throw on an object of another type, and those using "as" treat
 * such an object as equal.
 */
using DXP;
using RT_Workspace;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal static class InstanceUtils
	{
		public static int ComparePins(object object1, object object2)
		{
			Pin pin = (Pin)object1;
			Pin pin2 = (Pin)object2;
			int comparison = 0;
			if (pin != null && pin2 != null)
			{
				// Keys in order are ID, pin number, package length, pin name, owning logical net
				// and propagation delay. Each key is read only while all earlier keys tie.
				comparison = AlphaNumericDelphiLikeComparator.Compare(pin.ID, pin2.ID);
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(pin.PinNumber, pin2.PinNumber);
				}
				if (comparison == 0)
				{
					comparison = pin.PinPackageLength - pin2.PinPackageLength;
				}
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(pin.PinName, pin2.PinName);
				}
				if (comparison == 0)
				{
					// The owning net contributes only its hash code, and a pin without a logical
					// net counts as 0. This step therefore separates pins on different net objects
					// without ordering them by net name.
					int ownerNetHash = pin.OwnerNetLogical?.GetHashCode() ?? 0;
					int ownerNetHash2 = pin2.OwnerNetLogical?.GetHashCode() ?? 0;
					comparison = ownerNetHash - ownerNetHash2;
				}
				if (comparison == 0)
				{
					comparison = BasicUtils.CompareDelays(pin.PropagationDelay, pin2.PropagationDelay);
				}
			}
			return comparison;
		}

		public static int CompareSheetSymbolNames(object object1, object object2)
		{
			SheetSymbol sheetSymbol = (SheetSymbol)object1;
			SheetSymbol sheetSymbol2 = (SheetSymbol)object2;
			int comparison = 0;
			if (sheetSymbol != null && sheetSymbol2 != null)
			{
				comparison = AlphaNumericDelphiLikeComparator.Compare(sheetSymbol.LogicalDesignator, sheetSymbol2.LogicalDesignator);
			}
			return comparison;
		}

		public static int CompareImplementationNames(object object1, object object2)
		{
			ComponentImplementation componentImplementation = (ComponentImplementation)object1;
			ComponentImplementation componentImplementation2 = (ComponentImplementation)object2;
			int comparison = 0;
			if (componentImplementation != null && componentImplementation2 != null)
			{
				comparison = AlphaNumericDelphiLikeComparator.Compare(componentImplementation.ModelName, componentImplementation2.ModelName);
			}
			return comparison;
		}

		public static int ComparePartNames(object object1, object object2)
		{
			int result = 0;
			Part part = object1 as Part;
			if (part != null)
			{
				Part part2 = object2 as Part;
				if (part2 != null)
				{
					result = AlphaNumericDelphiLikeComparator.Compare(part.PhysicalDesignator, part2.PhysicalDesignator);
				}
			}
			return result;
		}

		public static bool IsBusConnectorPin(NetItem netItem)
		{
			if (netItem.ObjectKind == TWorkspaceObjectId.eIdPin)
			{
				Part part = (Part)netItem.Part;
				if (part != null && IsBusConnectorPart(part))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsBusConnectorPart(Part part)
		{
			return IsBusConnector(part.DesignItemID);
		}

		public static bool IsBusConnector(string aDesignItemID)
		{
			// Returns true when the ID matches one of the three BUSCONNECTOR names or "JB" under
			// StringUtils.SameText. An ID that matches none of the three falls through to the
			// final "JB" test.
			if (!StringUtils.SameText(aDesignItemID, "BUSCONNECTOR_I_O") && !StringUtils.SameText(aDesignItemID, "BUSCONNECTOR_O_I") && !StringUtils.SameText(aDesignItemID, "BUSCONNECTOR_IO"))
			{
				return StringUtils.SameText(aDesignItemID, "JB");
			}
			return true;
		}

		public static int CompareDesignatorAndPinNumbers(object object1, object object2)
		{
			int result = 0;
			Pin pin = object1 as Pin;
			if (pin != null)
			{
				Pin pin2 = object2 as Pin;
				if (pin2 != null)
				{
					// Builds keys such as "U1-5" from the physical part designator and the pin
					// number, so designator and pin are sorted together as one string.
					string astr = pin.GetState_PhysicalPartDesignator() + "-" + pin.GetState_PinNumber();
					string astr2 = pin2.GetState_PhysicalPartDesignator() + "-" + pin2.GetState_PinNumber();
					result = AlphaNumericDelphiLikeComparator.Compare(astr, astr2);
				}
			}
			return result;
		}

		public static int CompareComponentNames(object object1, object object2)
		{
			int result = 0;
			Part part = object1 as Part;
			if (part != null)
			{
				Part part2 = object2 as Part;
				if (part2 != null)
				{
					// The calculated designator is compared first, and the logical designator
					// breaks ties.
					result = AlphaNumericDelphiLikeComparator.Compare(part.CalculatedDesignator, part2.CalculatedDesignator);
					if (result == 0)
					{
						result = AlphaNumericDelphiLikeComparator.Compare(part.LogicalDesignator, part2.LogicalDesignator);
					}
				}
			}
			return result;
		}

		public static int CompareComponentDesignItemIDs(object object1, object object2)
		{
			Part part = object1 as Part;
			if (part != null)
			{
				Part part2 = object2 as Part;
				if (part2 != null)
				{
					return AlphaNumericDelphiLikeComparator.Compare(part.DesignItemID, part2.DesignItemID);
				}
			}
			return 0;
		}

		public static int ComparePartNamesAndPartNumbers(object object1, object object2)
		{
			int result = 0;
			Part part = object1 as Part;
			if (part != null)
			{
				Part part2 = object2 as Part;
				if (part2 != null)
				{
					result = AlphaNumericDelphiLikeComparator.Compare(part.PhysicalDesignator, part2.PhysicalDesignator);
					if (result == 0)
					{
						// Parts with the same physical designator are ordered by part ID; for
						// example, IDs 1 and 2 give -1.
						result = part.PartID - part2.PartID;
					}
				}
			}
			return result;
		}

		public static int CompareDiagramHierObjectsNames(object object1, object object2)
		{
			DiagramHierarchyObject diagramHierarchyObject = object1 as DiagramHierarchyObject;
			if (diagramHierarchyObject != null)
			{
				DiagramHierarchyObject diagramHierarchyObject2 = object2 as DiagramHierarchyObject;
				if (diagramHierarchyObject2 != null)
				{
					return AlphaNumericDelphiLikeComparator.Compare(diagramHierarchyObject.LogicalDesignator, diagramHierarchyObject2.LogicalDesignator);
				}
			}
			return 0;
		}

		public static int CompareSheetSymbolPointers(object object1, object object2)
		{
			SheetSymbol sheetSymbol = object1 as SheetSymbol;
			if (sheetSymbol != null)
			{
				SheetSymbol sheetSymbol2 = object2 as SheetSymbol;
				if (sheetSymbol2 != null)
				{
					// Orders by hash code difference instead of content, so symbols with equal
					// hash codes compare as equal.
					return sheetSymbol.GetHashCode() - sheetSymbol2.GetHashCode();
				}
			}
			return 0;
		}

		public static int CompareComponentNamesAndUniqueIDs(object object1, object object2)
		{
			// Names come first, and the unique ID is read only when both the calculated and the
			// logical designators tie.
			int comparison = CompareComponentNames(object1, object2);
			if (comparison == 0)
			{
				comparison = CompareComponentByUniqueID(object1, object2);
			}
			return comparison;
		}

		public static int CompareComponentByUniqueID(object object1, object object2)
		{
			int result = 0;
			Part part = object1 as Part;
			if (part != null)
			{
				Part part2 = object2 as Part;
				if (part2 != null)
				{
					result = AlphaNumericDelphiLikeComparator.Compare(part.UniqueId, part2.UniqueId);
				}
			}
			return result;
		}

		public static int CompareLogicalClassNames(object object1, object object2)
		{
			LogicalClassBase logicalClassBase = object1 as LogicalClassBase;
			if (logicalClassBase != null)
			{
				LogicalClassBase logicalClassBase2 = object2 as LogicalClassBase;
				if (logicalClassBase2 != null)
				{
					return AlphaNumericDelphiLikeComparator.Compare(logicalClassBase.ClassId, logicalClassBase2.ClassId);
				}
			}
			return 0;
		}

		public static string GetState_ModeName(byte aMode)
		{
			if (aMode == 0)
			{
				return "Normal";
			}
			// Mode 0 is "Normal" and any other value is numbered, so 2 gives "Alternate 2".
			return "Alternate " + aMode;
		}

		public static string RemoveSpacesFrom(string s)
		{
			string withoutSpaces = string.Empty;
			// Removes only the space character and leaves tabs and other whitespace, so "R 1 0"
			// becomes "R10". A null string throws when its Length is read.
			for (int i = 0, length = s.Length; i < length; i++)
			{
				if (s[i] != ' ')
				{
					withoutSpaces += s[i];
				}
			}
			return withoutSpaces;
		}
	}
}
