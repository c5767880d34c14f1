/*
 * Turns a simulation model library document into Part objects on that same document. Run reads the
 * file text into libText, then MakeLogicalLines folds '+' continuation lines into the line before
 * them, and only then does GetPartsFromLibrary scan for .MODEL and .SUBCKT lines as the run mode
 * allows. Each match creates a Part named after the model or subcircuit, adds it to document.Parts
 * and gives it pins: fixed pin names chosen by model type, or the node names listed on the .SUBCKT
 * line.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReaderAdvSimLib : AbstractObject
    {
        /// <summary>
        /// Chooses which statement kinds GetPartsFromLibrary turns into parts; eModelsAndSubckts
        /// handles both.
        /// </summary>
        public enum RunMode
        {
            eModelsOnly,
            eSubcktsOnly,
            eModelsAndSubckts
        }

        private SourceDocument document;
        private TStringList libText;
        private RunMode runMode;

        public ReaderAdvSimLib(SourceDocument aDocument, RunMode aRunMode)
            : base(null)
        {
            ObjectKind = TWorkspaceObjectId.eIdSourceDocument;
            document = aDocument;
            runMode = aRunMode;
            libText = new TStringList();
        }

        public void Run()
        {
            BasicUtils.ReadTextFromDocument(document.FullPath, libText);
            MakeLogicalLines();
            GetPartsFromLibrary();
        }

        //at this point, anything + at the start of a line marks the line as belonging to the previous line
        //let's fix that so we can each iteration of the file is nice and self contained.
        private void MakeLogicalLines()
        {
            // i only advances when the next line is not a continuation, so several '+' lines in a
            // row all merge into the same line; e.g. 'R1 A B', '+ 10K', '+ TC=1' become 'R1 A B
            // 10K TC=1'. The loop stops at Count - 1 because each step reads line i + 1.
            var i = 0;
            while (i < libText.Count - 1)
            {
                var nextLine = libText[i + 1].Trim();
                if (!string.IsNullOrEmpty(nextLine) && nextLine[0] == '+')
                {
                    nextLine = nextLine.Remove(0, 1);
                    libText[i] = $"{libText[i]} {nextLine.Trim()}";
                    libText.Delete(i + 1);
                }
                else
                {
                    i++;
                }
            }
        }

        private void GetPartsFromLibrary()
        {
            // Nesting depth of .SUBCKT blocks; it rises on each .SUBCKT and falls on each .ENDS
            // while the inner loop skips a subcircuit body.
            var level = 0;

            for (var i = 0; i < libText.Count; i++)
            {
                // Lines are upper-cased and trimmed before matching, so the names and pin names
                // taken from them are upper-case.
                var line = libText[i].ToUpper().Trim();

                //MODEL
                if ((runMode == RunMode.eModelsOnly || runMode == RunMode.eModelsAndSubckts) && line.StartsWith(".MODEL"))
                {
                    // Drops the first six characters, the ".MODEL" the line starts with.
                    line = line.Remove(0, 6);

                    // Example: '.MODEL D1N4148 D(IS=2N)' leaves ' D1N4148 D(IS=2N)', giving model
                    // name D1N4148 and, since '(' ends a token, model type D.
                    var modelName = GetToken(ref line, true);
                    var part = CreatePartFromName(modelName);

                    var modelType = GetToken(ref line, true);
                    AddPinsToPartForModelType(part, modelType);
                }

                //SUBCKT
                if ((runMode == RunMode.eSubcktsOnly || runMode == RunMode.eModelsAndSubckts) && line.StartsWith(".SUBCKT"))
                {
                    level++;
                    // Drops the seven characters of '.SUBCKT'; e.g. '.SUBCKT AMP IN OUT VCC'
                    // yields part AMP with pins IN, OUT and VCC.
                    line = line.Remove(0, 7);
                    var subcktName = GetToken(ref line, true);
                    var part = CreatePartFromName(subcktName);
                    //get pins
                    subcktName = GetToken(ref line, true);
                    // Every remaining token up to the end of the line or a 'Params:' token becomes
                    // a pin; ':' is not a separator in GetToken, so 'PARAMS:' arrives as one
                    // token.
                    while (!string.IsNullOrEmpty(subcktName) && !StringUtils.SameText(subcktName, "Params:"))
                    {
                        AddPinToPart(part, subcktName);
                        subcktName = GetToken(ref line, true);
                    }

                    //move to the next row in the lib, and see if this subckt has a sub subckt (it can)
                    while (i < libText.Count - 1 && level > 0)
                    {
                        i++;
                        line = libText[i].ToUpper().Trim();
                        if (line.StartsWith(".SUBCKT"))
                        {
                            level++;
                        }
                        if (line.StartsWith(".ENDS"))
                        {
                            level--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pulls the next token off the front of str and shortens str in place: leading separators
        /// (space, tab, '=', '(', ')', ',') are dropped, characters are collected up to the next
        /// separator, then trailing whitespace, and with gobble also '=' and ',', are removed.
        /// Returns an empty string once str holds no more token characters.
        /// </summary>
        private static string GetToken(ref string str, bool gobble)
        {
            bool IsSpecSymbol(char ch)
            {
                return " \t=(),".IndexOf(ch) >= 0;
            }

            var outStr = string.Empty;

            //trim off the front
            while (str.Length > 0 && IsSpecSymbol(str[0]))
            {
                str = str.Remove(0, 1);
            }

            //find the next token
            while (str.Length > 0 && !IsSpecSymbol(str[0]))
            {
                outStr += str[0];
                str = str.Remove(0, 1);
            }

            //trim any comma and whitespace off the end of the string
            while (str.Length > 0 && (char.IsWhiteSpace(str[0]) || (gobble && "=,".IndexOf(str[0]) >= 0)))
            {
                str = str.Remove(0, 1);
            }
            return outStr;
        }

        /// <summary>
        /// Uses the same name for type, designator, item id and symbol reference; each call adds a
        /// new Part, so a name that appears twice gives two parts.
        /// </summary>
        private Part CreatePartFromName(string aName)
        {
            var part = new Part(document)
            {
                PartType = aName,
                LogicalDesignator = aName,
                DesignItemID = aName,
                SymbolReference = aName
            };
            document.Parts.Add(part);
            return part;
        }

        private void AddPinToPart(Part aPart, string aPinName)
        {
            // The given name goes into PinNumber and ID, while PinName is left empty and PartId is
            // fixed at 1.
            var pin = new Pin(document);
            if (pin != null)
            {
                pin.PinName = string.Empty;
                pin.PinNumber = aPinName;
                pin.ID = aPinName;
                pin.PartId = 1;
                pin.Part = aPart;
                aPart.PinArray.Add(pin);
            }
        }

        /// <summary>
        /// Pin sets follow the model type; a type matching none of these branches leaves the part
        /// with no pins.
        /// </summary>
        private void AddPinsToPartForModelType(Part aPart, string aModelType)
        {
            if ((StringUtils.SameText(aModelType, "C")) ||
                (StringUtils.SameText(aModelType, "D")) ||
                (StringUtils.SameText(aModelType, "SW")) ||
                (StringUtils.SameText(aModelType, "CSW")))
            {
                AddPinToPart(aPart, "N+");
                AddPinToPart(aPart, "N-");
            }
            else if (StringUtils.SameText(aModelType, "URC"))
            {
                AddPinToPart(aPart, "N1");
                AddPinToPart(aPart, "N2");
                AddPinToPart(aPart, "N3");
            }
            else if (StringUtils.SameText(aModelType, "LTRA"))
            {
                AddPinToPart(aPart, "N1");
                AddPinToPart(aPart, "N2");
                AddPinToPart(aPart, "N3");
                AddPinToPart(aPart, "N4");
            }
            else if (StringUtils.SameText(aModelType, "R"))
            {
                AddPinToPart(aPart, "N1");
                AddPinToPart(aPart, "N2");
            }
            else if ((StringUtils.SameText(aModelType, "npn")) ||
                     (StringUtils.SameText(aModelType, "pnp")))
            {
                AddPinToPart(aPart, "NC");
                AddPinToPart(aPart, "NB");
                AddPinToPart(aPart, "NE");
                AddPinToPart(aPart, "NS(Optional)");
            }
            else if ((StringUtils.SameText(aModelType, "njf")) ||
                     (StringUtils.SameText(aModelType, "pjf")) ||
                     (StringUtils.SameText(aModelType, "nmos")) ||
                     (StringUtils.SameText(aModelType, "pmos")) ||
                     (StringUtils.SameText(aModelType, "nmf")) ||
                     (StringUtils.SameText(aModelType, "pmf")))
            {
                AddPinToPart(aPart, "ND");
                AddPinToPart(aPart, "NG");
                AddPinToPart(aPart, "NS");
                // Of the six types in this branch, only the two MOS types get the fourth pin NB.
                if ((StringUtils.SameText(aModelType, "nmos")) ||
                     (StringUtils.SameText(aModelType, "pmos")))
                {
                    AddPinToPart(aPart, "NB");
                }
            }
        }
    }
}
