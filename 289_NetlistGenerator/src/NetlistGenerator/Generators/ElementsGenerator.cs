/*
 * Turns every sub-part of the document's components that has a SIM implementation into one SPICE
 * element line, which the base class collects into netlist text when GeteratedText is read. For
 * each part the parameters are merged and then filtered by the Excluded Parts list and the current
 * project variant. Its Netlist template is then expanded in order: conditions, parameter values,
 * split-off model text, pin nodes, and finally source adjustments. Parts whose prefix is A are
 * replaced by a single text block fetched from the code-model generator. Model text cut from
 * templates, and components whose templates use models, are collected into the two lists the
 * constructor hands back through its out parameters, and VoltageSourcePorts and
 * GenerateVoltageSourcePorts are read during generation, so they must be set before GeteratedText
 * is read.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace NetlistGenerator.Generators
{
    public class ElementsGenerator: GeneratorBase
    {
        /// <summary>
        /// Marks a condition whose result is inverted: its first case is used when the parameter is
        /// empty.
        /// </summary>
        private const char NegationKey = '~';
        /// <summary>
        /// Marks a condition that, when false, cuts the template off at the condition instead of
        /// inserting a second case.
        /// </summary>
        private const char TrimmingKey = '#';

        private readonly RT_Workspace.IDocument document;
        private readonly ICodeModelsGenerator codeModelsGenerator;
        private readonly string gndNodeName;
        private readonly bool duplicateSpicePrefixes;
        private readonly bool projectHasVariants;
        private readonly RT_Workspace.IProjectVariant currentProjectVariant;
        /// <summary>
        /// Same list instance as the constructor's out parameter, so every model added during
        /// generation is visible to the caller without copying.
        /// </summary>
        private readonly List<ModelsGenerator.Model> generatedModels;
        /// <summary>
        /// Also shared with the caller through the constructor's out parameter; filled by
        /// SetComponentWithModel.
        /// </summary>
        private readonly List<RT_Workspace.IComponent> componentWithModels;
        /// <summary>
        /// Polled before each component; a false result stops generation with Success set to false
        /// and no element lines.
        /// </summary>
        private readonly Func<bool> checkGenerationTime;
        private List<string> elementList;
        /// <summary>
        /// Holds the code-model block once fetched; GenerateElements recognises that block by value
        /// equality, and GetAllCodeModelElementsOnce uses it to suppress repeats.
        /// </summary>
        private string codeModelElements;

        /// <summary>
        /// Looked up by physical designator in ReplaceSources, and only when
        /// GenerateVoltageSourcePorts is true.
        /// </summary>
        public List<SpPort> VoltageSourcePorts { get; set; } = new List<SpPort>();

        #region Constructor and copies

        public ElementsGenerator(RT_Workspace.IDocument document, ICodeModelsGenerator codeModelsGenerator,
            string gndNodeName, bool duplicateSpicePrefixes, bool projectHasVariants,
            RT_Workspace.IProjectVariant currentProjectVariant,
            out List<ModelsGenerator.Model> generatedModels, out List<RT_Workspace.IComponent> componentWithModels, Func<bool> checkGenerationTime)
        {
            this.document = document;
            this.codeModelsGenerator = codeModelsGenerator;
            this.gndNodeName = gndNodeName;
            this.duplicateSpicePrefixes = duplicateSpicePrefixes;
            this.projectHasVariants = projectHasVariants;
            this.currentProjectVariant = currentProjectVariant;
            this.generatedModels = generatedModels = new List<ModelsGenerator.Model>();
            this.componentWithModels = componentWithModels = new List<RT_Workspace.IComponent>();
            this.checkGenerationTime = checkGenerationTime;
            elementList = new List<string>();
            codeModelElements = string.Empty;
        }

        #endregion

        public bool GenerateVoltageSourcePorts { get; set; }

        #region Generation Flow

        /// <summary>
        /// When no part yields a line, nothing is written at all, so the text stays empty and even
        /// the header is omitted; otherwise digital data, header and elements appear in that order.
        /// </summary>
        protected override void Generate()
        {
            elementList = GetElements();
            if (elementList.Count == 0) // nothing to generate
                return;
            
            GenerateDigitalData();
            GenerateHeader();
            GenerateElements();
        }

        private void GenerateDigitalData()
        {
            // A null generator, a null text or whitespace-only text all lead to no output here.
            string digitalData = codeModelsGenerator?.GetDigitalDataText()?.Trim();
            if (string.IsNullOrEmpty(digitalData))
                return;
            AddTextBlock(digitalData);
            // Together with the line break AddTextBlock puts before the next block, this leaves
            // one blank line between the digital data and the header.
            AddEmptyLine();
        }

        private void GenerateHeader()
        {
            AddTextBlock("*Schematic Netlist:");
        }

        private void GenerateElements()
        {
            foreach (string element in elementList)
            {
                // The code-model block is already laid out over several lines by its generator, so
                // it is added as-is, while every other element goes through AddSpiceLine for
                // splitting and wrapping past 80 characters. Empty strings never reach here
                // because GetSingleElementLines drops them, so an empty codeModelElements matches
                // nothing.
                if (element == codeModelElements)
                    AddTextBlock(element);
                else
                    AddSpiceLine(element);
            }
        }

        private List<string> GetElements()
        {
            var elements = new List<string>();
            int componentCount = document.DM_ComponentCount();
            for (int i = 0; i < componentCount; i++)
            {
                if(!checkGenerationTime())
                {
                    Success = false;
                    // Lines already collected from earlier components are discarded, so a
                    // timed-out run produces no partial element list.
                    return new List<string>();
                }
                var component = EDP.IDocumentHelper.DM_Components(document, i);
                var elementLines = GetSingleElementLines(component);
                elements.AddRange(elementLines);
            }
            return elements;
        }

        private List<string> GetSingleElementLines(RT_Workspace.IComponent component)
        {
            var elementLines = new List<string>();
            int subPartCount = component.DM_SubPartCount();
            for (int j = 0; j < subPartCount; j++)
            {
                // A physical component consists of one or more sub-parts, each one with its own pack of pins.
                var part = EDP.IComponentHelper.DM_SubParts(component, j);
                var elementLine = GetSinglePart(component, part);
                // Excluded, variant-ignored and template-less parts, disabled voltage sources and
                // repeated code-model parts come back null or empty and are skipped.
                if (!string.IsNullOrEmpty(elementLine))
                    elementLines.Add(elementLine);
            }

            return elementLines;
        }

        #endregion

        #region Single Part

        private string GetSinglePart(RT_Workspace.IComponent component, RT_Workspace.IPart part)
        {
            RT_Workspace.IComponentImplementation implementation = GetSimImplementation(part); // could be null
            if (implementation == null)
                return null;

            var allParameters = GetAllParameters(part, implementation);
            if (IsPartExcluded(part, allParameters))
                return null;

            // Runs after the parameters are merged so variation values overwrite them; a varied
            // Spice Prefix therefore affects the prefix read below, but not DESIGNATOR, which was
            // built with the unvaried prefix.
            if (!ProcessPartForCurrentProjectVariant(part, allParameters))
                return null;

            string spicePrefix = GetSpicePrefix(allParameters);
            if (IsCodeModelComponent(spicePrefix))
                return GetAllCodeModelElementsOnce();

            var netlistTemplate = GetNetlistTemplate(allParameters);
            if (string.IsNullOrEmpty(netlistTemplate))
                return null;

            string elementLine = netlistTemplate;
            ReplaceNewLine(ref elementLine);
            ReplaceElementParameters(ref elementLine, allParameters);
            string syntax = GetSyntax(allParameters);
            GetAndRemoveGeneratedModelText(ref elementLine, syntax);
            string componentName = GetComponentName(allParameters);
            ReplaceNodes(ref elementLine, implementation, component, part, spicePrefix, componentName);
            // The plain physical designator, without any duplicated prefix, is what voltage-source
            // ports are matched against.
            string designator = part.DM_FullPhysicalDesignator();
            bool disabled = IsSourceDisabled(allParameters);
            ReplaceSources(ref elementLine, spicePrefix, designator, disabled);
            SetComponentWithModel(component, netlistTemplate);

            return elementLine;
        }

        private RT_Workspace.IComponentImplementation GetSimImplementation(RT_Workspace.IPart part)
        {
            if (part == null)
                return null;
            // Uses the part's current implementation of kind "SIM"; a part without one yields no
            // element.
            return EDP.IPartHelper.DM_CurrentImplementation(part, "SIM");
        }

        private bool IsPartExcluded(RT_Workspace.IPart part, Parameters parameters)
        {
            string[] excludedParts = GetExcludedParts(parameters);
            // Part IDs are compared as strings, so an Excluded Parts value of "1,3" drops
            // sub-parts 1 and 3 of the component.
            string id = part.DM_PartID().ToString();
            return excludedParts.Contains(id);
        }

        private Parameters GetAllParameters(RT_Workspace.IPart part, RT_Workspace.IComponentImplementation implementation)
        {
            var allParameters = new Parameters();
            // Part parameters are read first and Parameters.Add keeps the first value, so a part
            // parameter wins over an implementation parameter with the same name, ignoring case.
            GetParameters(part, allParameters);
            GetParameters(implementation, allParameters);

            string designator = part.DM_FullPhysicalDesignator();
            string spicePrefix = GetSpicePrefix(allParameters);
            string componentName = ConstructComponentName(spicePrefix, designator);
            string modelName = implementation.DM_ModelName() ?? string.Empty;
            // Only the first data file counts; with none, the location is empty.
            string modelLocation = implementation.DM_DatafileCount() == 0 ? string.Empty : implementation.DM_DatafileLocation(0) ?? string.Empty;
            // These three are overwritten unconditionally, so @DESIGNATOR in a template gets the
            // computed name; for example, with duplicated prefixes, prefix "Q" and designator "Q1"
            // give "QQ1".
            allParameters.AddOrUpdate("DESIGNATOR", componentName);
            allParameters.AddOrUpdate("MODEL", modelName);
            allParameters.AddOrUpdate("MODELLOCATION", modelLocation);
            return allParameters;
        }

        private void GetParameters(RT_Workspace.IDMObject container, Parameters parameters)
        {
            int parameterCount = container.DM_ParameterCount();
            for (int i = 0; i < parameterCount; i++)
            {
                var parameter = EDP.IDMObjectHelper.DM_Parameters(container, i);
                string name = parameter.DM_Name();
                // A null computed value is stored as empty, which conditions treat as not set.
                string value = container.DM_CalculateParameterValue(parameter) ?? string.Empty;
                parameters.Add(name, value);
            }
        }

        private string GetParameterValue(Parameters parameters, string paramName)
        {
            // A missing name gives null, not empty; callers that need a string coalesce it.
            parameters.TryGetValue(paramName, out string value);
            return value;
        }

        private string GetNetlistTemplate(Parameters parameters)
        {
            return GetParameterValue(parameters, "Netlist");
        }

        private string GetSpicePrefix(Parameters parameters)
        {
            string prefix = GetParameterValue(parameters, "Spice Prefix");
            if (string.IsNullOrEmpty(prefix))
                return string.Empty;
            // Only the first character is used, upper-cased, so "q2n" becomes "Q".
            return prefix[0].ToString().ToUpper();
        }

        private string GetSyntax(Parameters parameters)
        {
            return GetParameterValue(parameters, "Syntax") ?? string.Empty;
        }

        private string GetComponentName(Parameters parameters)
        {
            return GetParameterValue(parameters, "DESIGNATOR");
        }

        private bool IsSourceDisabled(Parameters parameters)
        {
            // Only the presence of the key counts; its value, even empty, is ignored.
            return parameters.ContainsKey("ExcludeFromSimulation");
        }

        private string[] GetExcludedParts(Parameters parameters)
        {
            // A missing value gives an empty array; the whole value is trimmed and split on
            // commas, with empty entries dropped.
            return GetParameterValue(parameters, "Excluded Parts")?.Trim()
                       .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
        }

        /// <summary>
        /// Conditions are resolved before @/&amp; substitution, so a condition tests the parameter
        /// itself and the chosen case text can still contain parameter references.
        /// </summary>
        public void ReplaceElementParameters(ref string netlistTemplate, Parameters parameters)
        {
            FixLegacyTemplate(ref netlistTemplate);
            ReplaceConditions(ref netlistTemplate, parameters);
            ReplaceParamValues(ref netlistTemplate, parameters);
        }

        /// <summary>
        /// Applies only with duplicated prefixes, where DESIGNATOR already carries the prefix. The
        /// first pattern uses Multiline so ^ matches at every line start, including lines created
        /// by ReplaceNewLine, while the second looks for the literal two-character \n sequence.
        /// </summary>
        private void FixLegacyTemplate(ref string netlistTemplate)
        {
            if (!duplicateSpicePrefixes) // no need for legacy support
                return;

            // Prevent the addition of a prefix to the designator in legacy templates
            netlistTemplate = Regex.Replace(netlistTemplate, @"^V@DESIGNATOR", "VV@DESIGNATOR",
                RegexOptions.IgnoreCase | RegexOptions.Multiline);
            netlistTemplate = Regex.Replace(netlistTemplate, @"\\nV@DESIGNATOR", "\\nVV@DESIGNATOR",
                RegexOptions.IgnoreCase);
        }

        #region Conditions

        /// <summary>
        /// Condition starters: '?' is a plain test, '~' inverts it and '#' trims. The syntax is
        /// ?NAME|case1||case2|, where each case is enclosed by its own pair of one separator
        /// character and the second case is optional, as in ?X|a| or ?X|a|/b/.
        /// </summary>
        private static readonly char[] Conditions = { '?', '~', '#' };
        /// <summary>
        /// Any of these may delimit a case, and the closing delimiter must be the same character as
        /// the opening one, so nesting works with different characters, e.g. ?A|?B/x/|.
        /// </summary>
        private static readonly char[] Separators = { ',', '.', ';', '/', '|' };

        private void ReplaceConditions(ref string netlistTemplate, Parameters parameters)
        {
            netlistTemplate = ReplaceConditionsRecursive(netlistTemplate, parameters);
        }

        /// <summary>
        /// Each pass removes the leftmost condition and inserts its chosen case after recursively
        /// expanding it. The inserted text therefore holds no condition characters, and the loop
        /// keeps moving forward until none remain.
        /// </summary>
        private string ReplaceConditionsRecursive(string template, Parameters parameters)
        {
            string result = template;
            while (true)
            {
                if (!FindCondition(result, out int conditionIndex, out int conditionLength,
                        out string paramName, out string case1, out string case2, out bool error))
                    break;
                bool negation = result[conditionIndex] == NegationKey;
                bool trim = result[conditionIndex] == TrimmingKey;
                result = result.Remove(conditionIndex, conditionLength);
                // A malformed condition has already been removed together with everything after
                // it, so the text before it is returned without looking further.
                if (error)
                    return result;

                // A parameter counts as set when it exists and is non-empty.
                bool condition = !string.IsNullOrEmpty(GetParameterValue(parameters, paramName));
                // True when exactly one of condition and negation holds: ?X picks case1 when X is
                // set, and ~X picks case1 when X is empty.
                bool @case = condition && !negation || !condition & negation;

                if (trim)
                {
                    // A nameless trim such as #|,| keeps its case only when the rest of the
                    // current line, once expanded, is not blank.
                    if (string.IsNullOrEmpty(paramName))
                    {
                        // The line end is searched as Environment.NewLine, which is what
                        // ReplaceNewLine inserts before GetSinglePart reaches this step.
                        int eolIndex = result.IndexOf(Environment.NewLine, conditionIndex, StringComparison.Ordinal);
                        int length = eolIndex != -1 ? eolIndex - conditionIndex : result.Length - conditionIndex;
                        string content = result.Substring(conditionIndex, length);
                        string withReplacedConditions = ReplaceConditionsRecursive(content, parameters);
                        ReplaceParamValues(ref withReplacedConditions, parameters);
                        // All returns true on an empty string, so a nameless trim at the very end
                        // of the template also trims.
                        if (withReplacedConditions.All(char.IsWhiteSpace)) // needs to be trimmed
                        {
                            // Substring drops everything from the condition to the end of the
                            // whole template, not just this line.
                            result = result.Substring(0, conditionIndex); // trim
                            continue; // no need to add "nothing"
                        }
                        @case = true; // skip regular condition processing - just replace the case text
                    }
                    else if (!condition) // needs to be trimmed
                    {
                        // Named trim with an empty parameter: everything from the condition onward
                        // is dropped, so #TOL| tol=@TOL| removes the tail when TOL is empty.
                        result = result.Substring(0, conditionIndex); // trim
                        continue; // no need to add "nothing"
                    }

                    // condition && trim - don't need to trim but should remove the trimming char
                }

                // case2 is empty when absent, so a false ?X|a| inserts nothing.
                string textWithReplacedConditions = ReplaceConditionsRecursive(@case ? case1 : case2, parameters);
                result = result.Insert(conditionIndex, textWithReplacedConditions);
            }

            return result;
        }

        private bool FindCondition(string template, out int conditionIndex, out int conditionLength,
            out string paramName, out string case1, out string case2, out bool errorFlag)
        {
            conditionLength = 0;
            paramName = string.Empty;
            case1 = string.Empty;
            case2 = string.Empty;
            errorFlag = false;

            // The first condition character anywhere counts, so a literal ?, ~ or # in template
            // text is parsed as a condition.
            conditionIndex = template.IndexOfAny(Conditions);
            if (conditionIndex == -1) // no condition found
                return false;

            int paramNameIndex = conditionIndex + 1; // expect the template to start with '?' or '~', or '#'
            paramName = FindParameterName(template, paramNameIndex, out int paramNameEndIndex);

            // A quoted name without a closing quote leaves the end index at -1; starting at the
            // template length then yields an empty case1 and thus an error.
            case1 = GetTextBetweenSeparators(template, paramNameEndIndex == -1 ? template.Length : paramNameEndIndex, out int case1EndIndex, out bool unclosed);
            // A missing or empty first case, or an unclosed delimiter, marks an error whose length
            // covers the rest of the template, so the caller cuts it all off.
            if (unclosed || string.IsNullOrEmpty(case1))
            {
                conditionLength = template.Length - conditionIndex;
                errorFlag = true;
                return true;
            }

            // The second case must begin right after case1's closing delimiter; in ?X|a||b| that
            // position holds the opening | of b.
            int case2Index = case1EndIndex + 1;
            case2 = GetTextBetweenSeparators(template, case2Index, out int case2EndIndex, out unclosed);
            if (unclosed)
            {
                conditionLength = template.Length - conditionIndex;
                errorFlag = true;
                return true;
            }

            // Don't need the end separator (considered optional and must not be prohibited)
            if (case2EndIndex == -1)
                conditionLength = case1EndIndex - conditionIndex + 1;
            else
                conditionLength = case2EndIndex - conditionIndex + 1;
            // Worked lengths: ?X|a||b| starting at index 0 spans 8 characters, while ?X|a|
            // followed by other text spans 5, ending at case1's closing delimiter.
            return true;
        }

        /// <summary>
        /// A name is either quoted, which allows spaces as in @"Spice Prefix", or a run of letters,
        /// digits and underscores. The returned end index is the first character after the name:
        /// past the closing quote when quoted, or -1 when a quote is unclosed. An empty name means
        /// the key is followed by some other character.
        /// </summary>
        private string FindParameterName(string template, int paramNameIndex, out int paramNameEndIndex)
        {
            paramNameEndIndex = -1;
            if (paramNameIndex >= template.Length)
                return string.Empty;

            if (template[paramNameIndex] == '"')
            {
                paramNameIndex++;
                paramNameEndIndex = template.IndexOf('"', paramNameIndex);
                if (paramNameEndIndex == -1)
                    return string.Empty;
                // Points past the closing quote, so callers remove the quotes together with the
                // name.
                paramNameEndIndex += 1;
                int length = paramNameEndIndex - paramNameIndex - 1;
                return template.Substring(paramNameIndex, length);
            }
            
            paramNameEndIndex = Array.FindIndex(template.ToCharArray(), paramNameIndex, c => !char.IsLetterOrDigit(c) && c != '_');
            if (paramNameEndIndex == -1)
                paramNameEndIndex = template.Length;

            int len = paramNameEndIndex - paramNameIndex;
            return template.Substring(paramNameIndex, len);
        }

        /// <summary>
        /// The character at separatorIndex must itself be a separator; otherwise the case is absent
        /// and nothing is consumed. The text runs to the next occurrence of that same character.
        /// </summary>
        private string GetTextBetweenSeparators(string template, int separatorIndex,
            out int nextSeparatorIndex, out bool isUnclosed)
        {
            nextSeparatorIndex = -1;
            isUnclosed = false;
            if (separatorIndex >= template.Length)
                return string.Empty;

            char separator = template[separatorIndex];
            if (!Separators.Contains(separator)) // can happen when the separator is absent
                return string.Empty;
            nextSeparatorIndex = template.IndexOf(separator, separatorIndex + 1); // index is -1 if not found
            if (nextSeparatorIndex == -1)
            {
                isUnclosed = true;
                return string.Empty;
            }

            int startIndex = separatorIndex + 1;
            int length = nextSeparatorIndex - startIndex;
            return template.Substring(startIndex, length);
        }

        #endregion

        private static readonly char[] ParameterKeys = { '@', '&' };

        /// <summary>
        /// Scans from the end, so each replacement only shifts text to the right of the current
        /// index, leaving earlier keys in place and never rescanning inserted values. Unknown
        /// parameters are replaced by nothing.
        /// </summary>
        private void ReplaceParamValues(ref string netlistTemplate, Parameters parameters)
        {
            for (int paramKeyIndex = netlistTemplate.Length - 1; paramKeyIndex >= 0; paramKeyIndex--)
            {
                if (!ParameterKeys.Contains(netlistTemplate[paramKeyIndex]))
                    continue;
                int paramNameIndex = paramKeyIndex + 1;
                string paramName = FindParameterName(netlistTemplate, paramNameIndex, out int paramNameEndIndex);
                // A key not followed by a name, such as a lone @, is left as literal text.
                if (string.IsNullOrEmpty(paramName))
                    continue;
                string paramValue = GetParameterValue(parameters, paramName) ?? string.Empty;

                // Handle parameters without value - trim redundant spaces
                if (string.IsNullOrEmpty(paramValue))
                {
                    // For an empty value, the removal start moves left over preceding whitespace,
                    // so "a @X b" with X empty becomes "a b" rather than "a  b".
                    for (; paramKeyIndex > 0; paramKeyIndex--)
                    {
                        if (!char.IsWhiteSpace(netlistTemplate[paramKeyIndex - 1]))
                            break;
                    }
                }

                int paramNameLength = paramNameEndIndex - paramKeyIndex;
                netlistTemplate = netlistTemplate.Remove(paramKeyIndex, paramNameLength);
                netlistTemplate = netlistTemplate.Insert(paramKeyIndex, paramValue); // insert empty string as well
            }
        }

        /// <summary>
        /// Each %name token is a model pin, mapped through the implementation's port map to a
        /// schematic pin. The pin is looked up first among this sub-part's pins and then across the
        /// whole component, and the token is replaced with that pin's net name. Unconnected pins
        /// get a generated ExtraNet_ name, and a net named like gndNodeName, in any case, becomes
        /// SPICE node 0.
        /// </summary>
        private void ReplaceNodes(ref string netlistTemplate, RT_Workspace.IComponentImplementation implementation,
            RT_Workspace.IComponent component, RT_Workspace.IPart part, string spicePrefix, string componentName)
        {
            string map = implementation.DM_PortMap();
            var modelPinsBySchPin = ParsePortMap(map);
            // The lookbehind skips a % preceded by %, so %%1 survives this pass and becomes the
            // literal %1 below.
            netlistTemplate = Regex.Replace(netlistTemplate, @"(?<!%)%(\w+)", match =>
                {
                    string modelPinName = match.Groups[1].Value;
                    var schPin = GetPartPinByModelPinName(modelPinsBySchPin, part, modelPinName) ??
                                 GetCompPinByModelPinName(modelPinsBySchPin, component, modelPinName);
                    var net = schPin != null ? EDP.INetItemHelper.DM_OwnerNetLogical(schPin) : null;
                    // For prefix Q and pin 4, CreateExtraNet returns null instead of a name.
                    if (net == null)
                        return CreateExtraNet(spicePrefix, componentName, modelPinName);

                    // With a physical net the flattened net name is used; otherwise the logical
                    // net's own name is used.
                    string netName = EDP.INetItemHelper.DM_OwnerNetPhysical(schPin) != null
                        ? schPin.DM_FlattenedNetName()
                        : net.DM_NetName();
                    if (netName == null)
                        netName = string.Empty;
                    if (string.Equals(netName, gndNodeName, StringComparison.OrdinalIgnoreCase))
                        return "0";
                    return netName;
                },
                RegexOptions.IgnoreCase);
            
            netlistTemplate = netlistTemplate.Replace("%%", "%"); // escaping % char
        }

        /// <summary>
        /// Everything from the first line starting with a dot is stored with the part's Syntax as a
        /// generated model and cut off. For example, "Q1 1 2 3 M\r\n.MODEL M NPN" keeps "Q1 1 2 3
        /// M" and stores ".MODEL M NPN".
        /// </summary>
        private void GetAndRemoveGeneratedModelText(ref string netlistTemplate, string syntax)
        {
            // Only "\r\n" followed by a dot is recognised as the boundary, so the line break
            // before the dot command must be exactly those two characters.
            int modelIndex = netlistTemplate.IndexOf("\r\n.", StringComparison.Ordinal);
            if (modelIndex != -1)
            {
                string modelText = netlistTemplate.Substring(modelIndex + "\r\n".Length);
                generatedModels.Add(new ModelsGenerator.Model { Syntax = syntax, Text = modelText });
                netlistTemplate = netlistTemplate.Remove(modelIndex);
            }
        }

        private void ReplaceNewLine(ref string netlistTemplate)
        {
            // Converts the two-character sequence backslash-n written in templates into a real
            // line break; AddSpiceLine later splits the element at it.
            netlistTemplate = netlistTemplate.Replace(@"\n", Environment.NewLine);
        }

        private void SetComponentWithModel(RT_Workspace.IComponent component, string netlistTemplate)
        {
            // Checked on the raw template; the \b stops @MODELLOCATION from counting as @MODEL.
            if (Regex.IsMatch(netlistTemplate, @"@MODEL\b", RegexOptions.IgnoreCase) ||
                Regex.IsMatch(netlistTemplate, @"\bGENERATED_MODEL_@DESIGNATOR\b", RegexOptions.IgnoreCase))
                componentWithModels.Add(component);
        }

        /// <summary>
        /// A disabled current source is kept with OFF appended, while a disabled voltage source
        /// becomes empty and is dropped by GetSingleElementLines. Other prefixes are left
        /// unchanged.
        /// </summary>
        private void ReplaceSources(ref string netlistTemplate, string spicePrefix, string designator, bool disabled)
        {
            if (disabled)
            {
                if (string.Equals(spicePrefix, "I", StringComparison.OrdinalIgnoreCase))
                    netlistTemplate = netlistTemplate.TrimEnd() + " OFF";
                else if (string.Equals(spicePrefix, "V", StringComparison.OrdinalIgnoreCase))
                    netlistTemplate = string.Empty;
            }
            else if (GenerateVoltageSourcePorts &&
                     string.Equals(spicePrefix, "V", StringComparison.OrdinalIgnoreCase))
            {
                // A port named like the designator, ignoring case, appends its number and
                // impedance value, e.g. port 1 with 50 gives "... portnum 1 z0 50".
                var port = VoltageSourcePorts.Find(x =>
                    string.Equals(x.Name, designator, StringComparison.OrdinalIgnoreCase));
                if (port != null)
                    netlistTemplate =
                        $"{netlistTemplate.TrimEnd()} portnum {port.Number} z0 {port.Impedance.Value}";
            }
        }

        /// <summary>
        /// Each (schPin:modelPins) group becomes one entry. The lazy groups end at the first colon
        /// and the first closing parenthesis, and model pins are split on commas or spaces, so
        /// "(1:A1,A2)" gives ("1", [A1, A2]). Null or empty input gives an empty list.
        /// </summary>
        public List<Tuple<string, string[]>> ParsePortMap(string portMap)
        {
            //(1:A1,A2,A3)(A11:A15,A25,A35)(A10:12,23,33)
            var map = new List<Tuple<string, string[]>>();
            if (string.IsNullOrEmpty(portMap))
                return map;
            var matches = Regex.Matches(portMap, @"\((.+?):(.+?)\)", RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                var pin = match.Groups[1].Value;
                var pins = match.Groups[2].Value.Split(new[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
                map.Add(new Tuple<string, string[]>(pin, pins));
            }

            return map;
        }

        private RT_Workspace.INetItem GetPartPinByModelPinName(
            List<Tuple<string, string[]>> modelPinsBySchPin,
            RT_Workspace.IPart part,
            string modelPinName)
        {
            // Accepts only pins belonging to this sub-part, compared by part ID.
            return GetSchPinByModelPinName(modelPinsBySchPin, part, modelPinName, pin => pin?.DM_PartID() == part.DM_PartID());
        }

        private RT_Workspace.INetItem GetCompPinByModelPinName(
            List<Tuple<string, string[]>> modelPinsBySchPin,
            RT_Workspace.IComponent component,
            string modelPinName)
        {
            // Accepts any pin of the component; this is used after the sub-part search fails.
            bool CheckPin(RT_Workspace.INetItem pin) => pin != null;
            return GetSchPinByModelPinName(modelPinsBySchPin, component, modelPinName, CheckPin);
        }

        private RT_Workspace.INetItem GetSchPinByModelPinName(
            List<Tuple<string, string[]>> modelPinsBySchPin,
            RT_Workspace.IPart part,
            string modelPinName,
            Func<RT_Workspace.INetItem, bool> condition)
        {
            // Entries are tried in port-map order, model pin names match ignoring case, and the
            // first schematic pin passing the condition wins.
            foreach (var tuple in modelPinsBySchPin)
            {
                if (!tuple.Item2.Contains(modelPinName, StringComparer.OrdinalIgnoreCase))
                    continue;
                string schPinNumber = tuple.Item1;
                var partPin = GetPartSchPinByNumber(part, schPinNumber);
                if (condition(partPin))
                    return partPin;
            }

            return null;
        }

        private RT_Workspace.INetItem GetPartSchPinByNumber(RT_Workspace.IPart part, string pinNumber)
        {
            int pinCount = part.DM_PinCount();
            for (int i = 0; i < pinCount; i++)
            {
                var pin = EDP.IPartHelper.DM_Pins(part, i);
                // Pin numbers must match exactly, case included.
                if (string.Equals(pin.DM_PinNumber(), pinNumber, StringComparison.Ordinal))
                    return pin;
            }

            return null;
        }

        private static readonly string ExtraNetPrefix = "ExtraNet_";

        private string CreateExtraNet(string spicePrefix, string componentName, string modelPinName)
        {
            if (IsBjtSubstrateNode(spicePrefix, modelPinName))
                return null;
            // For example, componentName D1 and pin 3 give ExtraNet_D1_3, so each unconnected pin
            // gets its own node.
            return ExtraNetPrefix + componentName + "_" + modelPinName;
        }

        private bool IsBjtSubstrateNode(string spicePrefix, string modelPinName)
        {
            return string.Equals(spicePrefix, "Q", StringComparison.OrdinalIgnoreCase) &&
                   modelPinName == "4";
        }

        private string ConstructComponentName(string spicePrefix, string designator)
        {
            // Without duplicated prefixes the designator is used as is; with them, an empty prefix
            // also leaves it unchanged.
            if (!duplicateSpicePrefixes) // Mixed-Sim compatibility
                return designator;
            return spicePrefix + designator;
        }

        private bool IsCodeModelComponent(string spicePrefix)
        {
            return string.Equals(spicePrefix, "A", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs the code-model generator only while no block is held; if it produces null or empty
        /// text, the next A part tries again.
        /// </summary>
        private string GetAllCodeModelElementsOnce()
        {
            if (!string.IsNullOrEmpty(codeModelElements))
                return null; // not expected
            codeModelElements = GetAllCodeModelElements();
            return codeModelElements;
        }

        private string GetAllCodeModelElements()
        {
            codeModelsGenerator?.Generate();
            return codeModelsGenerator?.GetComponentsText()?.Trim();
        }

        #endregion

        #region Project variants

        /// <summary>
        /// Without variants every part is kept; otherwise the part may be dropped, or have its
        /// parameters overwritten by the current variant.
        /// </summary>
        private bool ProcessPartForCurrentProjectVariant(RT_Workspace.IPart part, Parameters parameters)
        {
            if (!projectHasVariants)
                return true;

            var variation = GetVariation(part, out bool ignorePart);
            if (ignorePart)
                return false;

            if (variation != null)
                UpdateVariationParameters(variation, parameters);
            return true;
        }

        private RT_Workspace.IComponentVariation GetVariation(RT_Workspace.IPart part, out bool ignorePart)
        {
            string partUniqueId = part.DM_UniqueIdName();
            const string atSymbol = "@";
            // A unique id containing @ is read as id@variantName. The part is kept only when the
            // text after the first @ equals the current variant's description, ignoring case; with
            // no current variant it is always dropped.
            int index = partUniqueId.IndexOf(atSymbol, StringComparison.Ordinal);
            if (index != -1) // legacy project variant?
            {
                var variantName = partUniqueId.Substring(index + 1);
                string currentVariantName = currentProjectVariant?.DM_Description();
                bool currentVariant =
                    string.Equals(variantName, currentVariantName, StringComparison.OrdinalIgnoreCase);
                // use the part as is or ignore it
                ignorePart = !currentVariant;
                return null;
            }

            var variation = currentProjectVariant != null
                ? EDP.IProjectVariantHelper.DM_FindComponentVariationByUniqueId(currentProjectVariant, partUniqueId)
                : null;
            RT_Workspace.TVariationKind? variationKind = variation != null
                ? EDP.IComponentVariationHelper.DM_VariationKind(variation)
                : (RT_Workspace.TVariationKind?)null;
            // The part is ignored for the Fitted_to_Alt and NotFitted kinds; any other kind, or no
            // variation, keeps it, and the possibly null variation is returned.
            bool notFitted = variationKind == RT_Workspace.TVariationKind.eVariationKind_Fitted_to_Alt;
            bool notValid = variationKind == RT_Workspace.TVariationKind.eVariationKind_NotFitted;
            ignorePart = notFitted || notValid;
            return variation;
        }

        private void UpdateVariationParameters(RT_Workspace.IComponentVariation variation, Parameters parameters)
        {
            int variationCount = variation.DM_VariationCount();
            for (int i = 0; i < variationCount; i++)
            {
                var paramVariation = EDP.IComponentVariationHelper.DM_Variations(variation, i);
                string paramName = paramVariation.DM_ParameterName();
                string paramValue = paramVariation.DM_VariedValue();
                // Varied values overwrite merged values, including DESIGNATOR or MODEL if a
                // variation names them.
                parameters.AddOrUpdate(paramName, paramValue);
            }
        }

        #endregion

        /// <summary>
        /// Parameter map with case-insensitive names, so "netlist" and "Netlist" are the same key.
        /// </summary>
        public class Parameters: Dictionary<string, string>
        {
            public Parameters(): base(StringComparer.OrdinalIgnoreCase) { }

            /// <summary>
            /// Hides Dictionary.Add: a repeated name is ignored instead of throwing, so the first
            /// value wins. Calls through a Dictionary-typed reference still reach the base Add.
            /// </summary>
            public new void Add(string name, string value) 
            {
                if(!ContainsKey(name))
                    base.Add(name, value);
            }

            public void AddOrUpdate(string name, string value)
            {
                if (!ContainsKey(name))
                {
                    base.Add(name, value);
                }
                else
                {
                    this[name] = value;
                }
            }
        }
    }
}
