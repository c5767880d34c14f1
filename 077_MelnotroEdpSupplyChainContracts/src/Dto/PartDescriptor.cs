/*
 * Immutable part identifier holding an Id, a manufacturer/part-number pair, or all three when
 * built from a ManufacturerPart. Equality compares all three fields, with Id ignoring case and the
 * other two compared exactly. The hash mirrors those rules, so descriptors work as dictionary
 * keys.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
     public class PartDescriptor : IEquatable<PartDescriptor>
     {
          public string Id { get; }
          public string Manufacturer { get; }
          public string PartNumber { get; }

          /// <summary>
          /// Manufacturer and PartNumber stay null. Such a descriptor matches only others with the
          /// same Id and no manufacturer or number, not one built from a full part with that Id.
          /// </summary>
          public PartDescriptor(string id)
          {
               Id = id;
          }

          public PartDescriptor(ManufacturerPart part)
          {
               Id = part.Id;
               Manufacturer = part.Manufacturer;
               PartNumber = part.PartNumber;
          }

          /// <summary>
          /// Id stays null, so two such descriptors match when manufacturer and part number are
          /// equal, compared case-sensitively.
          /// </summary>
          public PartDescriptor(string manufacturer, string partNumber)
          {
               Manufacturer = manufacturer;
               PartNumber = partNumber;
          }

          public override bool Equals(object obj)
          {
               if (obj == null)
               {
                    return false;
               }

               if (ReferenceEquals(this, obj))
               {
                    return true;                    
               }

               if (obj.GetType() != GetType())
               {
                    return false;
               }

               return Equals((PartDescriptor) obj);
          }

          public override int GetHashCode()
          {
               unchecked
               {
                    // Hashing Id with OrdinalIgnoreCase puts "ab" and "AB" in the same bucket,
                    // matching the case-insensitive Id comparison in Equals; the other two fields
                    // use the default case-sensitive hash.
                    var hashCode = (Id != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Id) : 0);                
                    hashCode = (hashCode*397) ^ (Manufacturer != null ? Manufacturer.GetHashCode() : 0);
                    hashCode = (hashCode*397) ^ (PartNumber != null ? PartNumber.GetHashCode() : 0);
                    return hashCode;
               }
          }

          public bool Equals(PartDescriptor other)
          {
               if (other == null)
               {
                    return false;
               }

               if (ReferenceEquals(this, other))
               {
                    return true;
               }

               return string.Equals(Id, other.Id, StringComparison.OrdinalIgnoreCase) && 
                      string.Equals(Manufacturer, other.Manufacturer) && 
                      string.Equals(PartNumber, other.PartNumber);
          }
     }
}
