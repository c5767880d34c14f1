/*
 * Supplies comparison callbacks over untyped objects, used to sort documents, nets, buses, net
 * items and differential pairs. Each returns a negative, zero or positive result from an ordered
 * chain of keys, and a later key is read only while all earlier keys tie. Methods with a direct
 * cast throw on an object of another type, while those using "as" treat a mismatched type as
 * equal. In both styles a null on either side yields 0. A last helper finds the document that owns
 * a part or a full component.
 */
using System;
using DXP;
using RT_Workspace;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal static class DocumentUtils
	{
		public static int CompareDocuments(object object1, object object2)
		{
			SourceDocument sourceDocument = (SourceDocument)object1;
			SourceDocument sourceDocument2 = (SourceDocument)object2;
			int comparison = 0;
			if (sourceDocument != null && sourceDocument2 != null)
			{
				// Keys in order are file name, physical room, physical instance, full path,
				// channel index and physical document index. For example, two documents with the
				// same file and room but different instance names are ordered by instance, and
				// their paths are never compared.
				comparison = AlphaNumericDelphiLikeComparator.Compare(sourceDocument.FileName, sourceDocument2.FileName);
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(sourceDocument.PhysicalRoomName, sourceDocument2.PhysicalRoomName);
				}
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(sourceDocument.PhysicalInstanceName, sourceDocument2.PhysicalInstanceName);
				}
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(sourceDocument.FullPath, sourceDocument2.FullPath);
				}
				if (comparison == 0)
				{
					comparison = sourceDocument.ChannelIndex - sourceDocument2.ChannelIndex;
				}
				if (comparison == 0)
				{
					comparison = sourceDocument.PhysicalDocumentIndex - sourceDocument2.PhysicalDocumentIndex;
				}
			}
			return comparison;
		}

		public static int CompareDocumentsByPointer(object object1, object object2)
		{
			int result = 0;
			SourceDocument sourceDocument = object1 as SourceDocument;
			if (sourceDocument != null)
			{
				SourceDocument sourceDocument2 = object2 as SourceDocument;
				if (sourceDocument2 != null)
				{
					// Ranks by the difference of the two hash codes rather than by any content, so
					// two documents with equal hash codes count as equal.
					result = sourceDocument.GetHashCode() - sourceDocument2.GetHashCode();
				}
			}
			return result;
		}

		public static int CompareNetNames(object object1, object object2)
		{
			Net net = (Net)object1;
			Net net2 = (Net)object2;
			int comparison = 0;
			if (net != null && net2 != null)
			{
				comparison = AlphaNumericDelphiLikeComparator.Compare(net.GetPrefix(), net2.GetPrefix());
				if (comparison == 0)
				{
					// bool.CompareTo puts false before true, so when prefixes are equal a net that
					// is not a bus section sorts first. The bus-element flag on the next step
					// works the same way.
					comparison = net.IsBusSection.CompareTo(net2.IsBusSection);
				}
				if (comparison == 0)
				{
					comparison = net.IsBusElement.CompareTo(net2.IsBusElement);
				}
				if (comparison == 0)
				{
					comparison = net.BusIndex - net2.BusIndex;
				}
				if (comparison == 0)
				{
					// Numeric range bounds are compared before their text forms, so the range
					// strings only break ties between equal numeric values.
					comparison = net.RangeValue1 - net2.RangeValue1;
				}
				if (comparison == 0)
				{
					comparison = net.RangeValue2 - net2.RangeValue2;
				}
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(net.Range1, net2.Range1);
				}
				if (comparison == 0)
				{
					comparison = AlphaNumericDelphiLikeComparator.Compare(net.Range2, net2.Range2);
				}
				if (comparison == 0)
				{
					// The full net name is the last tie-breaker, read only after every structural
					// key has tied.
					comparison = AlphaNumericDelphiLikeComparator.Compare(net.GetState_FullNetName(), net2.GetState_FullNetName());
				}
			}
			return comparison;
		}

		public static int CompareBusNames(object object1, object object2)
		{
			int result = 0;
			Bus bus = object1 as Bus;
			if (bus != null)
			{
				Bus bus2 = object2 as Bus;
				if (bus2 != null)
				{
					// Bus names use StringUtils.CompareText rather than the alphanumeric
					// comparator used for nets. Ties fall to the numeric range bounds and then to
					// the range text.
					result = StringUtils.CompareText(bus.BusName, bus2.BusName);
					if (result == 0)
					{
						result = bus.RangeValue1 - bus2.RangeValue1;
					}
					if (result == 0)
					{
						result = bus.RangeValue2 - bus2.RangeValue2;
					}
					if (result == 0)
					{
						result = StringUtils.CompareText(bus.Range1, bus2.Range1);
					}
					if (result == 0)
					{
						result = StringUtils.CompareText(bus.Range2, bus2.Range2);
					}
				}
			}
			return result;
		}

		public static int CompareNetItemsById(object object1, object object2)
		{
			int result = 0;
			NetItem netItem = object1 as NetItem;
			if (netItem != null)
			{
				NetItem netItem2 = object2 as NetItem;
				if (netItem2 != null)
				{
					result = StringUtils.CompareText(netItem.ID, netItem2.ID);
					if (result == 0)
					{
						result = StringUtils.CompareText(netItem.ParentID, netItem2.ParentID);
					}
					if (result == 0)
					{
						result = (int)netItem.ObjectKind - (int)netItem2.ObjectKind;
					}
					// The sheet-symbol and part designator steps run only when both items carry
					// that reference. If either side lacks it, the step is skipped and the earlier
					// result stands.
					if (result == 0 && netItem.SheetSymbol != null && netItem2.SheetSymbol != null)
					{
						SheetSymbol sheetSymbol = (SheetSymbol)netItem.SheetSymbol;
						SheetSymbol sheetSymbol2 = (SheetSymbol)netItem2.SheetSymbol;
						result = StringUtils.CompareText(sheetSymbol.LogicalDesignator, sheetSymbol2.LogicalDesignator);
					}
					if (result == 0 && netItem.Part != null && netItem2.Part != null)
					{
						Part part = (Part)netItem.Part;
						Part part2 = (Part)netItem2.Part;
						result = StringUtils.CompareText(part.LogicalDesignator, part2.LogicalDesignator);
					}
				}
			}
			return result;
		}

		public static int CompareDifferentialPairs(object object1, object object2)
		{
			DifferentialPair differentialPair = object1 as DifferentialPair;
			if (differentialPair != null)
			{
				DifferentialPair differentialPair2 = object2 as DifferentialPair;
				if (differentialPair2 != null)
				{
					// Members are compared pairwise with CompareNetNames up to the shorter member
					// count, and the first difference decides. For example, a two-member pair
					// whose nets match the first two nets of a three-member pair compares as 0.
					int memberCount = Math.Min(differentialPair.MemberCount(), differentialPair2.MemberCount());
					for (int i = 0; i < memberCount; i++)
					{
						Net net = (Net)differentialPair.GetMemberObject(i);
						Net net2 = (Net)differentialPair2.GetMemberObject(i);
						int comparison = CompareNetNames(net, net2);
						if (comparison != 0)
						{
							return comparison;
						}
					}
				}
			}
			return 0;
		}

		public static int CompareHiddenNetNames(object object1, object object2)
		{
			Net net = object1 as Net;
			if (net != null)
			{
				Net net2 = object2 as Net;
				if (net2 != null)
				{
					return StringUtils.CompareText(net.HiddenNetName, net2.HiddenNetName);
				}
			}
			return 0;
		}

		public static IDocument GetOriginalOwnerDocumentForPart(IPart part)
		{
			if (part == null)
			{
				return null;
			}
			IDocument result = null;
			// A plain part reports its own owner document, and a full component is resolved
			// through its first sub-part's owner document. A component with no sub-parts, or any
			// other object kind, yields null.
			switch (part.DM_ObjectKind())
			{
			case TWorkspaceObjectId.eIdPart:
				result = part.DM_OwnerDocument();
				break;
			case TWorkspaceObjectId.eIdFullComponent:
			{
				IComponent component = (IComponent)part;
				if (component.DM_SubPartCount() > 0)
				{
					result = component.DM_SubParts(0).DM_OwnerDocument();
				}
				break;
			}
			}
			return result;
		}
	}
}
