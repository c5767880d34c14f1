/*
 * Turns board variant definitions into component types and components for MCAD, and builds and
 * splits designator references that carry a variant name after an infix. A reference is a
 * designator, an infix ("@VARIANT[" or the eCAD form "_VARIANT_"), then a variant name.
 * VariantNameFromReference splits one, and ExtractDesignatorFromReference uses it to recover the
 * plain designator. ConvertToBoardComponents walks every variation of the selected variants, adds
 * components to a shared not-fitted type or to library types found by id, and yields those types.
 * ComponentVariation round-trips through a seven-field comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class BoardVariants
    {
        public const string NoVariationsId = "000000000000000000000000000000000";
        const string NotFittedComponentTypeId = "Not_Fitted_in_Variant";
        const string FittedComponentTypeId = "Fitted_in_Variant";
        
        const string VARIANTINFIX = "@VARIANT[";
        const string VariantInfixEcadFormat = "_VARIANT_";
        
        public List<BoardComponentType> ComponentTypeVariantLibrary { get; set; }

        public IEnumerable<BoardVariant> Variants { get; set; }

        public BoardVariants()
        {
            ComponentTypeVariantLibrary = new List<BoardComponentType>();
        }
        
        /// <summary>
        /// Designator "R1" and variant "DVT" give "R1_VARIANT_DVT".
        /// </summary>
        public static string CreateComponentReference(string designator, string variantName) => designator + VariantInfixEcadFormat + variantName;

        /// <summary> Extracts a variant name from an eCAD designator </summary>
        public static bool VariantNameFromReference(string componentReference, bool isEcadInfixFormat, out string variantName, out string id)
        {
            var infix = isEcadInfixFormat ? VariantInfixEcadFormat : VARIANTINFIX;
            variantName = "";
            id = "";
            if (componentReference.Contains(infix))
            {
                var index = componentReference.IndexOf(infix);
                variantName = componentReference.Substring(index + infix.Length);
                id = componentReference.Substring(0, index);
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Returns null for null input, the text before the infix when one is present, and the
        /// reference unchanged otherwise.
        /// </summary>
        public static string ExtractDesignatorFromReference(string componentReference, bool isEcadInfixFormat)
        {
            if (componentReference == null) return null;
            
            if (VariantNameFromReference(componentReference, isEcadInfixFormat, out _, out var id))
                return id;

            return componentReference;
        }
        
        /// <summary> True when every variant uses its unique id as its description (legacy variants collection) </summary>
        public bool IsLegacyVariantsCollection => Variants.All(v => v.Description == v.UniqueId);

        /// <summary>
        /// Lazily projects each library type's body model data, in library order.
        /// </summary>
        public IEnumerable<Board3dBodyModelData> Alternate3DModelsData()
        {
            return ComponentTypeVariantLibrary.Select(t => t.BodyShape.ModelData);
        }
  

        /// <summary> Converts BoardVaraints data members into a list of BoardComponents to be used in MCAD </summary>
        /// <remarks> This has added complexity: collaboration world contains variant info at Design level for the whole board.
        /// Converson to boardComponentTypes needs the variant DESIGNATOR reference set in a component e.g.; "R1" => "R1@VARIANT[DVT]"
        /// In the apps level the functionality is referencing a CURRENT variant.
        /// </remarks>
        public IEnumerable<BoardComponentType> ConvertToBoardComponents(string variantId = null)
        {
            // Existing designators are read, and new ones written, in the eCAD infix form only
            // when a specific variant is requested; with no id every variant is processed in the
            // "@VARIANT[" form.
            var isEcadInfixFormatForDesignator = !string.IsNullOrEmpty(variantId);
            // These two types are created anew on each enumeration, so not-fitted components never
            // carry over between calls. Components added to library types persist in
            // ComponentTypeVariantLibrary.
            var notFittedComponentType = new BoardComponentType { Id = NotFittedComponentTypeId };
            var fittedComponentType = new BoardComponentType { Id = FittedComponentTypeId };
            // The method is an iterator, so none of this runs until the result is enumerated; a
            // null or empty variantId selects every variant.
            foreach (var boardVariant in Variants.Where(variant => string.IsNullOrEmpty(variantId) || variant.UniqueId == variantId))
            {
                foreach (var componentVariation in boardVariant.Variations)
                {
                    var alternateComponent = false;
                    BoardComponentType boardComponentType = null;
                    switch (componentVariation.VariantKind)
                    {
                        case ComponentVariation.Kind.NotFitted:
                            boardComponentType = notFittedComponentType;
                            break;
                        
                        case ComponentVariation.Kind.Alternate:
                            // An Alternate whose ComponentTypeId has no library entry leaves the
                            // type null and is skipped.
                            boardComponentType = ComponentTypeVariantLibrary.FirstOrDefault(ct => ct.Id == componentVariation.ComponentTypeId);
                                alternateComponent = true;
                            break;
                        
                        // Fitted variations leave boardComponentType null, so they add no
                        // component.
                        case ComponentVariation.Kind.Fitted:
                            // We need not change fitted components
                            break;
                    }

                    // Skips a variation already present for this variant name and plain
                    // designator, so enumerating twice does not duplicate components in library
                    // types.
                    if (boardComponentType != null &&
                        !boardComponentType.Components.Any(c => c.VariantName == boardVariant.Name &&
                                                                ExtractDesignatorFromReference(c.Designator, isEcadInfixFormatForDesignator) == componentVariation.Designator))
                    {
                        boardComponentType.Components.Add(MakeBoardComponent(componentVariation, boardVariant, boardComponentType, alternateComponent, isEcadInfixFormatForDesignator));
                    }
                }
            }

            // The yield order is fixed: the not-fitted type, the fitted type, then every library
            // type, whether or not it gained components.
            yield return notFittedComponentType;
            yield return fittedComponentType;

            foreach (var componentType in ComponentTypeVariantLibrary)
                yield return componentType;
        }

        /// <summary>
        /// Only alternates get the infix and variant name in Designator, e.g. "R1" in variant "DVT"
        /// becomes "R1_VARIANT_DVT" in eCAD form, while not-fitted ones keep "R1". Id joins the
        /// type id and the designator, e.g. "Not_Fitted_in_Variant_R1".
        /// </summary>
        private BoardComponent MakeBoardComponent(ComponentVariation componentVariation, BoardVariant boardVariant, BoardComponentType componentType,
            bool alt, bool ecadInfixFormat)
        {
            var variantInfix = ecadInfixFormat ? VariantInfixEcadFormat : VARIANTINFIX;
            return new BoardComponent
            {
                ComponentType = componentType,
                Designator = componentVariation.Designator + (!alt ? "" : variantInfix + boardVariant.Name),
                Id = componentType.Id + "_" + componentVariation.Designator,
                VariantName = boardVariant.Name,
                IsFree3DBody = false,
                Location = componentVariation.Location,
                Rotation = componentVariation.Rotation,
                Placement = componentVariation.Placement,
                
                ModelInComponentTransform = componentVariation.ModelInComponentTransform
            };
        }
    }

    public class BoardVariant
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string UniqueId { get; set; }
        public IEnumerable<ComponentVariation> Variations { get; set; }
    }

    public class ComponentVariation
    {
        public string Designator { get; set; }

        public enum Kind
        {
            Fitted,
            NotFitted,
            Alternate,
        }

        public Kind VariantKind { get; set; }

        public string ComponentTypeId { get; set; }
        public BoardPoint Location { get; set; }
        public double Rotation { get; set; }
        public BoardComponentPlacement Placement { get; set; }
        
        public BodyTransformation ModelInComponentTransform { get; set; }

        /// <summary>
        /// Needs exactly seven comma-separated fields, otherwise it returns null, so a designator
        /// that contains a comma cannot load. Each field after the first two is parsed on its own,
        /// and a failed parse keeps the default: Fitted, origin location, rotation 0, default
        /// placement. For example, "R5,T1,Alternate,100,-200,90.5,Bad" loads with Placement left at
        /// its default.
        /// </summary>
        public static ComponentVariation LoadFromString(string data)
        {
            if (string.IsNullOrEmpty(data))
                return null;

            // Designator,ComponentTypeId,Kind,Location X,Location Y,Rotation,Placement,

            var split = data.Split(',');
            if (split.Length != 7)
                return null;

            var componentVariation = new ComponentVariation();
            componentVariation.Designator = split[0];
            componentVariation.ComponentTypeId = split[1];
            if (Enum.TryParse<Kind>(split[2], out var kindVal))
                componentVariation.VariantKind = kindVal;
            // Both coordinates must parse, otherwise Location stays at the origin; Z is always 0.
            if (int.TryParse(split[3], out var xVal)  &&  int.TryParse(split[4], out var yVal))
                componentVariation.Location = new BoardPoint(xVal, yVal);
            if (double.TryParse(split[5], NumberStyles.Float, CultureInfo.InvariantCulture, out var angleVal))
                componentVariation.Rotation = angleVal;
            if (Enum.TryParse<BoardComponentPlacement>(split[6], out var placementVal))
                componentVariation.Placement = placementVal;

            return componentVariation;
        }

        /// <summary>
        /// Writes the seven fields in the order LoadFromString reads them, with rotation in
        /// invariant culture. Location Z and ModelInComponentTransform are not written, so a round
        /// trip loses them.
        /// </summary>
        public string SaveToString()
        {
            return Designator + "," + ComponentTypeId + "," + VariantKind.ToString() + "," + Location.X.ToString() +
                   "," + Location.Y.ToString() + "," + Rotation.ToString(CultureInfo.InvariantCulture) + "," + Placement.ToString();
        }
    }
}
