/*
 * Writes supplier data onto a schematic component as string parameters: a supplier name and part
 * number pair for each numbered slot, optional imported attributes, and numbered component-link
 * URL and description pairs for data sheets. Each Add method first builds a list of (Name, Value,
 * Visible) tuples with one of the GetEncodedParameters methods, which apply the supplier manager's
 * import preferences for renaming, suffixing, showing or excluding. The list is then applied to
 * the component. Slots are found by probing "Supplier N" and "Supplier Part Number N" from N = 1
 * upward, and the Decode methods map a parameter name back to its zero-based slot. Batch methods
 * for drag-and-drop payloads loop over their items and call the single-item methods.
 */
using System.Text;

using Melnotro.Sch.Base.Utils;



namespace Melnotro.Sch.DataModel.Utils
{
    public static class RtSupplierManagerExt
    {
        /// <summary>
        /// Callers pass a zero-based slot index while the parameter text is one-based: index 0
        /// gives "Supplier 1" and index 2 gives "Supplier 3".
        /// </summary>
        public static string EncodeSupplierNameParameterName(int index)
        {
            return $"Supplier {index + 1}";
        }

        /// <summary>
        /// Uses the same one-based numbering as the supplier name, so index 0 gives "Supplier Part
        /// Number 1". The two names built for one index together form the slot that the Add methods
        /// probe.
        /// </summary>
        public static string EncodeSupplierPartNumberParameterName(int index)
        {
            return $"Supplier Part Number {index + 1}";
        }

        /// <summary>
        /// Adds the Supplier Data Sheets to a Component as Component Link parameters.
        /// </summary>
        /// <param name="supplierDataSheets">Supplier Data Sheets</param>
        /// <param name="schComponent">Schematic Component</param>
        public static void AddDataSheetsToSchComponent(RT_SupplierManager.IDragDropDataSheets? supplierDataSheets, SCHInterfaces.ISchComponent? schComponent)
        {
            // A missing payload or component is treated as nothing to do rather than as an error.
            if (supplierDataSheets is null || schComponent is null)
                return;

            // Each URL is handled separately. A URL already stored in any ComponentLink slot
            // produces no new parameters, and a new one takes the next free slot.
            int count = supplierDataSheets.DataSheetCount();
            for (int i = 0; i < count; i++)
            {
                AddDataSheetToSchComponent(supplierDataSheets.GetDataSheetURL(i), schComponent);
            }
        }

        /// <summary>
        /// Adds the Supplier Parameters to a Component.
        /// </summary>
        /// <param name="supplierParameters">Supplier Parameters</param>
        /// <param name="schComponent">Schematic Component</param>
        public static void AddSupplierParametersToSchComponent(RT_SupplierManager.IDragDropParameters? supplierParameters, SCHInterfaces.ISchComponent? schComponent)
        {
            if (supplierParameters is null || schComponent is null)
                return;

            // Names are mapped through the import preferences before writing. An existing
            // parameter with the mapped name is overwritten, not duplicated.
            var encodedParameters = GetEncodedParametersForSupplierParameters(supplierParameters, schComponent);
            AddEncodedParametersToSchComponent(encodedParameters, schComponent);
        }

        /// <summary>
        /// Adds a Supplier Part to a Schematic Component, optionally including parameters.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="schComponent"></param>
        /// <param name="addParameters"></param>
        public static void AddSupplierPartsToSchComponent(RT_SupplyChain.IDragDropSupplierParts? items, SCHInterfaces.ISchComponent? schComponent, bool addParameters)
        {
            if (items is null || schComponent is null)
                return;

            // Each part is placed on its own, and the slot index returned by each call is
            // discarded here.
            int count = items.SupplierPartsCount();
            for (int i = 0; i < count; i++)
            {
                AddSupplierPartToSchComponent(items.GetSupplierPart(i), schComponent, addParameters);
            }
        }

        /// <summary>
        /// Returns -1 on failure or the index of the encoded parameter on success.
        /// </summary>
        /// <param name="sourceRelationship"></param>
        /// <param name="schComponent"></param>
        /// <param name="addParameters"></param>
        /// <returns></returns>
        public static int AddSourceRelationshipToSchComponent(this RT_Supplier.ISupplierSourceRelationship? sourceRelationship, SCHInterfaces.ISchComponent? schComponent, bool addParameters)
        {
            // Stays -1 unless a slot is accepted below, so -1 is also the result on null input.
            int index = -1;
            if (sourceRelationship is null || schComponent is null)
                return index;

            // Starts at -1 because the loop increments before its first lookup, so the first
            // probed slot is 0, named "Supplier 1".
            int i = -1;
            SCHInterfaces.ISchParameter? supplierName;
            SCHInterfaces.ISchParameter? supplierPartNumber;
            do
            {
                i++;
                supplierName = schComponent.GetState_ParameterByName(EncodeSupplierNameParameterName(i));
                supplierPartNumber = schComponent.GetState_ParameterByName(EncodeSupplierPartNumberParameterName(i));
                // A slot is accepted when neither of its parameters exists (a free slot), or when
                // both exist and hold exactly this relationship's supplier name and part number.
                // Both comparisons here are ordinal and case-sensitive.
                if ((supplierName is null && supplierPartNumber is null) ||
                    (supplierName is not null &&
                    supplierPartNumber is not null &&
                    string.Equals(supplierName.GetState_Text(), sourceRelationship.GetState_SupplierName()) &&
                    string.Equals(supplierPartNumber.GetState_Text(), sourceRelationship.GetState_SupplierPartNumber())))
                {
                    index = i;

                    // The list begins with the name and part-number entries for slot i, each
                    // present only when non-empty and not excluded. The remaining attributes
                    // follow only when addParameters is set.
                    var encodedParameters = GetEncodedParametersForSourceRelationship(i, sourceRelationship, addParameters);

                    foreach (var parameter in encodedParameters)
                    {
                        // Existing parameters that do not decode to slot i are skipped, so a
                        // parameter with the same name that belongs elsewhere is not touched.
                        SCHInterfaces.ISchParameter currentParameter = schComponent.GetState_ParameterByName(parameter.Name);

                        if (currentParameter is null || IsEncodedParameterForSourceRelationship(i, parameter.Name))
                        {
                            if (currentParameter is null)
                            {
                                // New parameters are created as string parameters holding the
                                // encoded value, and they are hidden unless the preference marked
                                // them visible.
                                currentParameter = schComponent.AddParameter(Rt_Schematic.TParameterType.eParameterType_String, parameter.Name, parameter.Value);
                                currentParameter.SetState_IsHidden(!parameter.Visible);
                                // Lock the SupplierName and SupplierPartNumber fields when adding new attributes
                                if (IsEncodedParameterForSourceRelationship(i, parameter.Name))
                                    currentParameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_NameAndValue);
                                else
                                    currentParameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_None);
                            }

                            if (!currentParameter.GetState_IsHidden())
                                currentParameter.GraphicallyInvalidate();

                            // Points the loop variables at the slot's own parameters, so the loop
                            // condition tests what was just found or created.
                            if (string.Equals(parameter.Name, EncodeSupplierNameParameterName(i), StringComparison.OrdinalIgnoreCase))
                                supplierName = currentParameter;
                            else if (string.Equals(parameter.Name, EncodeSupplierPartNumberParameterName(i), StringComparison.OrdinalIgnoreCase))
                                supplierPartNumber = currentParameter;

                            // Without addParameters, the foreach ends here, after the first
                            // parameter that passed the test above.
                            if (!addParameters)
                                break;

                            // Supporting document ids are passed on as data-sheet URLs. Each one
                            // goes into a free ComponentLink slot unless an equal URL is already
                            // present.
                            int dataSheetsCount = sourceRelationship.GetState_SupportingDocumentsIdsCount();
                            for (int t = 0; t < dataSheetsCount; t++)
                            {
                                AddDataSheetToSchComponent(sourceRelationship.GetState_SupportingDocumentIdAt(t), schComponent);
                            }
                            // With addParameters, the foreach also ends here, once the supporting
                            // documents have been added.
                            break;
                        }
                    }
                }
                else
                {
                    // Clearing both references makes the loop condition below false, which ends
                    // the probe.
                    supplierName = null;
                    supplierPartNumber = null;
                }
            }
            // The probe repeats only while both slot parameters exist and their texts match the
            // relationship's supplier source and part number, ignoring case.
            while (supplierName is not null &&
                    supplierPartNumber is not null &&
                    string.Equals(supplierName.GetState_Text(), sourceRelationship.GetState_SupplierSource(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(supplierPartNumber.GetState_Text(), sourceRelationship.GetState_SupplierPartNumber(), StringComparison.OrdinalIgnoreCase));

            // Returns the accepted zero-based slot, or -1 if none was accepted.
            return index;
        }


        /// <summary>
        /// Adds a Data Sheet to a Schematic Component.
        /// </summary>
        /// <param name="dataSheetUrl"></param>
        /// <param name="schComponent"></param>
        public static void AddDataSheetToSchComponent(string dataSheetUrl, SCHInterfaces.ISchComponent? schComponent)
        {
            // Only the component is null-checked here; an already stored URL is filtered out while
            // encoding.
            if (schComponent is null)
                return;

            var encodedParameters = GetEncodedParametersForDataSheet(dataSheetUrl, schComponent);
            AddEncodedParametersToSchComponent(encodedParameters, schComponent);
        }

        /// <summary>
        /// Applies encoded tuples to the component, which must not be null because there is no
        /// check here. A missing parameter is created with the tuple's value and hidden flag. An
        /// existing one keeps its hidden and read-only state, but its name and text are overwritten
        /// with the tuple's values.
        /// </summary>
        public static void AddEncodedParametersToSchComponent(List<(string Name, string Value, bool Visible)> parameters, SCHInterfaces.ISchComponent schComponent)
        {
            // After having computed parameters, add them to the Schematic Component
            foreach (var parameter in parameters)
            {
                SCHInterfaces.ISchParameter p = schComponent.GetState_ParameterByName(parameter.Name);
                if (p is null)
                {
                    p = schComponent.AddParameter(Rt_Schematic.TParameterType.eParameterType_String, parameter.Name, parameter.Value);
                    p.SetState_IsHidden(!parameter.Visible);
                }
                p.SetState_Name(parameter.Name);
                p.SetState_Text(parameter.Value);
                if (!p.GetState_IsHidden())
                    p.GraphicallyInvalidate();
            }
        }

        /// <summary>
        /// Returns -1 on failure or the index of the encoded parameter on success.
        /// </summary>
        /// <param name="supplierPart"></param>
        /// <param name="schComponent"></param>
        /// <param name="addParameters"></param>
        /// <returns></returns>
        public static int AddSupplierPartToSchComponent(RT_SupplyChain.ISupplierPart supplierPart, SCHInterfaces.ISchComponent? schComponent, bool addParameters)
        {
            // Managed components keep their own description; others take it from the supplier part
            bool IsManagedSchComponent()
            {
                // A component counts as managed only when both its vault GUID and its revision
                // GUID are non-empty. The local function is first called after the null check
                // below, so it never runs on a null component.
                return !string.IsNullOrEmpty(schComponent.GetState_VaultGUID()) && !string.IsNullOrEmpty(schComponent.GetState_RevisionGUID());
            }

            int index = -1;
            // A supplier part without a manufacturer part is rejected as well, because the
            // data-sheet step below reads URLs from the manufacturer part.
            if (schComponent is null || supplierPart?.GetManufacturerPart() is null)
                return index;
            int i = -1;
            SCHInterfaces.ISchParameter? supplierName;
            SCHInterfaces.ISchParameter? supplierPartNumber;
            do
            {
                i++;
                supplierName = schComponent.GetState_ParameterByName(EncodeSupplierNameParameterName(i));
                supplierPartNumber = schComponent.GetState_ParameterByName(EncodeSupplierPartNumberParameterName(i));
                // Uses the same free-or-matching slot test as the source-relationship path, except
                // that both texts are compared ignoring case against the part's supplier name and
                // part number.
                if ((supplierName is null && supplierPartNumber is null) ||
                    (supplierName is not null &&
                    supplierPartNumber is not null &&
                    string.Equals(supplierName.GetState_Text(), supplierPart.GetSupplierName(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(supplierPartNumber.GetState_Text(), supplierPart.GetSupplierPartNumber(), StringComparison.OrdinalIgnoreCase)))
                {
                    index = i;
                    // The list begins with the slot's name and part-number entries, followed by
                    // the part's import parameters only when addParameters is set.
                    var encodedParameters = GetEncodedParametersForSupplierPart(i, supplierPart, addParameters);
                    foreach (var parameter in encodedParameters)
                    {
                        // Parameters relating to the Schematic Component's Description attribute
                        if (string.Equals(parameter.Name, RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.Description], StringComparison.OrdinalIgnoreCase)
                            && !IsManagedSchComponent())
                        {
                            // Any Description entry the loop reaches updates the component's own
                            // description even when the parameter itself is skipped by the test
                            // below. A managed component is the only exception.
                            schComponent.SetState_ComponentDescription(parameter.Value);
                        }

                        // Only a missing parameter or one that decodes to slot i is written, so
                        // parameters belonging to other slots are left as they are.
                        SCHInterfaces.ISchParameter currentParameter = schComponent.GetState_ParameterByName(parameter.Name);

                        if (currentParameter is null || IsEncodedParameterForSourceRelationship(i, parameter.Name))
                        {
                            if (currentParameter is null)
                            {
                                currentParameter = schComponent.AddParameter(Rt_Schematic.TParameterType.eParameterType_String, parameter.Name, parameter.Value);
                                currentParameter.SetState_IsHidden(!parameter.Visible);
                                // Lock the SupplierName and SupplierPartNumber fields when adding new attributes
                                if (IsEncodedParameterForSourceRelationship(i, parameter.Name))
                                    currentParameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_NameAndValue);
                                else
                                    currentParameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_None);
                            }

                            // The value is written whether the parameter was just created or
                            // already existed for this slot. This way a matching slot takes fresh
                            // text on each call.
                            currentParameter.SetState_Text(parameter.Value);

                            if (!currentParameter.GetState_IsHidden())
                                currentParameter.GraphicallyInvalidate();

                            // These comparisons are ordinal and case-sensitive. They keep the loop
                            // condition tied to the slot parameters just handled.
                            if (string.Equals(parameter.Name, EncodeSupplierNameParameterName(i)))
                                supplierName = currentParameter;
                            else if (string.Equals(parameter.Name, EncodeSupplierPartNumberParameterName(i)))
                                supplierPartNumber = currentParameter;

                            // Without addParameters, the foreach ends after the first parameter
                            // that passed the slot test.
                            if (!addParameters)
                                break;

                            // This manufacturer part was checked to be non-null at the top of the
                            // method. Each of its datasheet URLs is added as a ComponentLink pair
                            // unless the URL is already stored.
                            RT_SupplyChain.IManufacturerPart manufacturerPart = supplierPart.GetManufacturerPart();
                            for (int h = 0; h < manufacturerPart.GetDatasheetUrlsCount(); h++)
                            {
                                AddDataSheetToSchComponent(manufacturerPart.GetDatasheetUrlAt(h), schComponent);
                            }
                            // With addParameters, the foreach also ends here, after the data
                            // sheets are added.
                            break;
                        }
                    }
                }
                else
                {
                    supplierName = null;
                    supplierPartNumber = null;
                }
            } while (supplierName is not null &&
                    supplierPartNumber is not null &&
                    string.Equals(supplierName.GetState_Text(), supplierPart.GetSupplierSource(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(supplierPartNumber.GetState_Text(), supplierPart.GetSupplierPartNumber(), StringComparison.OrdinalIgnoreCase));

            return index;
        }

        /// <summary>
        /// This encoder neither skips empty values nor applies the exclude and suffix preferences.
        /// A matching preference only renames the parameter to its import name and supplies its
        /// visibility; otherwise the original name is kept and the parameter is hidden.
        /// </summary>
        private static List<(string Name, string Value, bool Visible)> GetEncodedParametersForSupplierParameters(RT_SupplierManager.IDragDropParameters supplierParameters, SCHInterfaces.ISchComponent schComponent)
        {
            List<(string Name, string Value, bool Visible)> encodedParameters = new List<(string, string, bool)>();

            int count = supplierParameters.ParameterCount();
            for (int i = 0; i < count; i++)
            {
                Rt_MelnotroLibrary.IItemParameter parameter = supplierParameters.GetParameter(i);
                // Preferences are looked up by the incoming parameter's name, so renaming depends
                // on that name matching a configured preference.
                RT_SupplierManager.ISupplierImportParameterPref importParameterPreferences = EDP.Utils.GetSupplierManager().FindImportParameterPreferences(parameter.GetState_Name());

                if (importParameterPreferences != null)
                    encodedParameters.Add((importParameterPreferences.Get_ImportName(), parameter.GetState_Value(), importParameterPreferences.Get_Visible()));
                else
                    encodedParameters.Add((parameter.GetState_Name(), parameter.GetState_Value(), false));
            }
            return encodedParameters;
        }

        /// <summary>
        /// Scans ComponentLink URL slots numbered from 1 until one is missing. If an existing URL
        /// parameter already equals the URL (ignoring case), the method returns an empty list and
        /// nothing is written.
        /// </summary>
        public static List<(string Name, string Value, bool Visible)> GetEncodedParametersForDataSheet(string dataSheetUrl, SCHInterfaces.ISchComponent schComponent)
        {
            var encodedParameters = new List<(string, string, bool)>();

            // Starts at 0 because it is incremented before use, so the first probed slot is 1.
            int i = 0;
            string parameterName;
            SCHInterfaces.ISchParameter parameter1 = null;
            do
            {
                i++;

                // Example: with URL slots 1 and 2 holding other links, slot 3 is missing. The loop
                // exits with i = 3 and emits "ComponentLink%dURL3" and
                // "ComponentLink%dDescription3".
                parameterName = $"ComponentLink%dURL{i}";
                parameter1 = schComponent.GetState_ParameterByName(parameterName);
                if (parameter1 is not null &&
                    string.Equals(parameter1.GetState_Text(), dataSheetUrl, StringComparison.OrdinalIgnoreCase))
                    // Parameter already exists, in full or partially
                    return encodedParameters;
            }
            while (parameter1 is not null);

            // Both new entries are hidden, and the description entry is given the URL as its text.
            encodedParameters.Add((parameterName, dataSheetUrl, false));

            parameterName = $"ComponentLink%dDescription{i}";

            // We need to add the description even if it exists, the 'select datasheet'
            // dialog from the Component dialog allows to set an arbitrary URL and description
            // which should be kept in sync automatically.
            encodedParameters.Add((parameterName, dataSheetUrl, false));

            return encodedParameters;
        }

        /// <summary>
        /// Encodes one source relationship for slot i. A value passes through the local
        /// AddParameter only when it is non-empty and not excluded by an import preference.
        /// </summary>
        public static List<(string Name, string Value, bool Visible)> GetEncodedParametersForSourceRelationship(int i, RT_Supplier.ISupplierSourceRelationship sourceRelationship, bool addParameters)
        {
            var encodedParameters = new List<(string, string, bool)>();

            void AddParameter(string name, string value)
            {
                // Null or empty values produce no parameter at all, so unset attributes never
                // create empty fields.
                if (string.IsNullOrEmpty(value))
                    return;
                string encodedName;
                bool visibility;
                RT_SupplierManager.ISupplierImportParameterPref importParameterPreferences = EDP.Utils.GetSupplierManager().FindImportParameterPreferences(name);

                if (importParameterPreferences is not null)
                {
                    if (importParameterPreferences.Get_Exclude())
                        // Current attribute has been deactivated from preferences
                        return;

                    // When Suffix is set, the one-based slot number is appended: for i = 1, a
                    // caption "X" becomes "X 2". Otherwise the same name is shared by every slot,
                    // and later writes replace earlier ones.
                    encodedName = importParameterPreferences.Get_Suffix() ? $"{name} {i + 1}" : name;
                    visibility = importParameterPreferences.Get_Visible();
                }
                else
                {
                    encodedName = name;
                    // Attributes with no matching preference keep their name and are hidden.
                    visibility = false;
                }

                encodedParameters.Add((encodedName, value, visibility));
            }

            // Builds "quantity=price" pairs joined by ", " and closes with the currency in
            // parentheses, for example "1=0.50, 10=0.40 (EUR)". When no pairs are written, it
            // returns an empty string, which AddParameter then drops.
            string GetPricingParameter()
            {
                var sb = new StringBuilder();
                for (int j = 0; j < sourceRelationship.GetState_UnitPriceCount() - 1; j++)
                {
                    if (sb.Length > 0)
                        sb.Append(", ");
                    sb.Append(sourceRelationship.GetState_BreakQuantity(j));
                    sb.Append('=');
                    sb.Append(sourceRelationship.GetState_UnitPrice(j));
                }
                if (sb.Length > 0)
                {
                    // The currency is appended only when at least one pair was written, so no bare
                    // "(EUR)" text is produced.
                    sb.Append($" ({sourceRelationship.GetState_Currency()})");
                }
                return sb.ToString();
            }

            // These two entries identify the slot, and they come first in the list whether or not
            // addParameters is set.
            AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.SupplierName], sourceRelationship.GetState_SupplierName());
            AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.SupplierPartNumber], sourceRelationship.GetState_SupplierPartNumber());
            if (addParameters)
            {
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.ManufacturerName], sourceRelationship.GetState_ManufacturerName());
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.ManufacturerPartNumber], sourceRelationship.GetState_ManufacturerPartNumber());
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.RoHS], sourceRelationship.GetState_RoHS());
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.Description], sourceRelationship.GetState_Description());
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.Category], sourceRelationship.GetState_Category());
                // A negative stock count is left out instead of being written as a number.
                if (sourceRelationship.GetState_QuantityInStock() >= 0)
                    AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.QuantityInStock], sourceRelationship.GetState_QuantityInStock().ToString());
                AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.QuantityPricing], GetPricingParameter());
                // Free-form item parameters go through the same preference filter, so they can
                // also be excluded, suffixed or shown.
                for (int j = 0; j < sourceRelationship.GetState_ParametersCount(); j++)
                {
                    Rt_MelnotroLibrary.IItemParameter parameter = sourceRelationship.GetState_ParameterAt(j);
                    AddParameter(parameter.GetState_Name(), parameter.GetState_Value());
                }
            }

            return encodedParameters;
        }

        /// <summary>
        /// Applies the same encoding rules as for source relationships, but beyond name and part
        /// number it adds only the part's import parameters.
        /// </summary>
        public static List<(string Name, string Value, bool Visible)> GetEncodedParametersForSupplierPart(int i, RT_SupplyChain.ISupplierPart supplierPart, bool addParameters)
        {
            var encodedParameters = new List<(string, string, bool)>();

            void AddParameter(string name, string value)
            {
                // Empty or null values are dropped, as in the source-relationship encoder.
                if (string.IsNullOrEmpty(value))
                    return;
                string encodedName;
                bool visibility;
                RT_SupplierManager.ISupplierImportParameterPref importParameterPreferences = EDP.Utils.GetSupplierManager().FindImportParameterPreferences(name);

                if (importParameterPreferences is not null)
                {
                    if (importParameterPreferences.Get_Exclude())
                        // Current attribute has been deactivated from preferences
                        return;

                    // Example: with Suffix set and i = 0, an import parameter "X" becomes "X 1".
                    encodedName = importParameterPreferences.Get_Suffix() ? $"{name} {i + 1}" : name;
                    visibility = importParameterPreferences.Get_Visible();
                }
                else
                {
                    encodedName = name;
                    visibility = false;
                }

                encodedParameters.Add((encodedName, value, visibility));
            }

            AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.SupplierName], supplierPart.GetSupplierName());
            AddParameter(RT_SupplierManager.Consts.cSourceRelationshipAttributeCaptions[RT_SupplierManager.TSourceRelationshipAttribute.SupplierPartNumber], supplierPart.GetSupplierPartNumber());

            if (addParameters)
            {
                for (int j = 0; j < supplierPart.GetImportParametersCount(); j++)
                {
                    string parameterName = supplierPart.GetImportParameterNameAt(j);
                    string parameterValue = supplierPart.GetImportParameterValueAt(j);
                    AddParameter(parameterName, parameterValue);
                }
            }

            return encodedParameters;
        }

        /// <summary>
        /// Requires the name to start with "Supplier ". It then parses the text from one character
        /// beyond that template as an integer and returns the parsed number minus one, or -1 if
        /// either check fails.
        /// </summary>
        public static int DecodeSupplierNameParameterName(string name)
        {
            string template = "Supplier ";
            if (name.StartsWith(template) &&
                int.TryParse(name.Substring(template.Length + 1), out int index))
            {
                return index - 1;
            }
            return -1;
        }

        /// <summary>
        /// Follows the same pattern as the supplier-name decoder, using the "Supplier Part Number "
        /// template. It returns the parsed number minus one, or -1.
        /// </summary>
        public static int DecodeSupplierPartNumberParameterName(string name)
        {
            string template = "Supplier Part Number ";
            if (name.StartsWith(template) &&
                int.TryParse(name.Substring(template.Length + 1), out int index))
            {
                return index - 1;
            }
            return -1;
        }

        /// <summary>
        /// Returns the (0 based) index of the source relationship if the parameter name
        /// encodes a Supplier Source attribute, -1 otherwise.
        /// </summary>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        public static int DecodeParameterForSourceRelationship(string parameterName)
        {
            // The supplier name encoding is tried first and the part-number encoding second; the
            // first non-negative result is returned at once.
            int index = DecodeSupplierNameParameterName(parameterName);
            if (index >= 0)
                return index;

            index = DecodeSupplierPartNumberParameterName(parameterName);
            if (index >= 0)
                return index;

            // Otherwise, each import preference's import name is checked against the parameter
            // name and the text after it is parsed. The scan stops at the first preference that
            // yields a non-negative number.
            RT_SupplierManager.ISupplierManager? supplierManager = EDP.Utils.GetSupplierManager();

            int importParametersPreferencesCount = supplierManager.GetImportParameterPreferencesCount();
            for (int i = 0; i < importParametersPreferencesCount; i++)
            {
                RT_SupplierManager.ISupplierImportParameterPref importParameterPref = supplierManager.GetImportParameterPreferences(i);
                string prefix = importParameterPref.Get_ImportName();
                if (prefix.StartsWith(parameterName) &&
                    int.TryParse(parameterName.Substring(prefix.Length + 1), out index) &&
                    index >= 0)
                {
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Returns true if the given SupplierName or SupplierPartNumber parameter belongs to the
        /// given SourceRelationship (as a 0 based index).
        /// </summary>
        /// <param name="i"></param>
        /// <param name="parameterName"></param>
        public static bool IsEncodedParameterForSourceRelationship(int i, string parameterName)
        {
            // A null or empty name never belongs to any slot.
            if (string.IsNullOrEmpty(parameterName))
                return false;

            // The Add methods use this result to decide which existing parameters they may write
            // and which new parameters get locked read-only.
            return DecodeParameterForSourceRelationship(parameterName) == i;
        }
    }
}
