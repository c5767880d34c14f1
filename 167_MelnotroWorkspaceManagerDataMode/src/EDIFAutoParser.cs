/*
 * Passes tokenizer work to a parser object obtained from the DelphiServiceConcentrator factory,
 * and builds the EDIF element objects. Each property, and the state, lookahead and reserved-word
 * methods, pass straight through to that delegate. So position, current token and saved states
 * live in the delegate and not here; only ParserDepth is held in this class. The virtual Create
 * methods each build one new element object and hand it this parser, so every element shares the
 * same delegate. Concrete subclasses must supply ExpectReservedWord, PeekNextStructure and
 * PeekReservedWord, and may override any factory, HandleSyntaxError or LogLine.
 */
using Melnotro.WorkspaceManager.Core;
using DelphiObjects_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Base class of the EDIF parser: wraps a Delphi parser instance and creates the EDIF element objects.
    /// </summary>
    internal abstract partial class EDIFAutoParser
    {
        /// <summary>
        /// Token codes to compare with the value of Token and the result of NextValidToken.
        /// CTokenNone is the only negative code; the others run without gaps from 0 to 12. So the
        /// check code &gt;= CTokenEOF &amp;&amp; code &lt;= CTokenEOL accepts every code defined
        /// here except CTokenNone.
        /// </summary>
        public const int CTokenNone = -1;
        /// <summary>
        /// CTokenEOF is zero, so an int left at its default of 0 reads as end of input rather than
        /// as no token. Code that means "nothing read yet" has to use CTokenNone explicitly.
        /// </summary>
        public const int CTokenEOF = 0;
        public const int CTokenString = 1;
        public const int CTokenComment = 2;
        public const int CTokenSymbol = 3;
        public const int CTokenInteger = 4;
        public const int CTokenFloat = 5;
        public const int CTokenResWord = 6;
        public const int CTokenWhiteChar = 7;
        public const int CTokenPreProcessor = 8;
        public const int CTokenAssembler = 9;
        public const int CTokenHtmlTag = 10;
        public const int CTokenHtmlParam = 11;
        /// <summary>
        /// CTokenEOL is the highest code defined here, so it is the upper bound of the defined
        /// range.
        /// </summary>
        public const int CTokenEOL = 12;

        /// <summary>
        /// The Pascal EDIF parser instance that this converted class delegates behaviors to.
        /// </summary>
        private DelphiObjects_Interfaces.IEDIFParser edifParser;

        /// <summary>
        /// These three members are abstract, so EDIFAutoParser cannot be instantiated directly.
        /// Every concrete parser must define how an expected reserved word is checked and how the
        /// next structure or reserved word is peeked; the base class offers no default.
        /// </summary>
        public abstract void ExpectReservedWord(int reserverdWord);
        public abstract int PeekNextStructure();
        public abstract int PeekReservedWord();

        /// <summary>
        /// Depth of active nested reserved words while parsing EDIF.
        /// </summary>
        public int ParserDepth { get; set; }

        /// <summary>
        /// Creates the EDIF parser instance through the factory of <see cref="DelphiServiceConcentrator"/>.
        /// </summary>
        public EDIFAutoParser()
        {
            // The delegate is fetched once, here, and every forwarding member below uses it;
            // nothing in this class reassigns it. If the singleton or its factory throws, the
            // exception leaves the constructor and no parser object results. Because a subclass
            // constructor body runs after this one, the delegate already exists when subclass code
            // starts.
            edifParser = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateEDIFParser();
            // ParserDepth starts at zero for every new parser, and nothing in this class changes
            // it afterwards. Whatever code tracks nesting must raise and lower it in matching
            // pairs for the depth to return to zero at the end.
            ParserDepth = 0;
        }

        /// <summary>
        /// Line position inside the input source.
        /// </summary>
        public int LinePos
        {
            // Neither accessor caches anything. A read returns the delegate's position at that
            // moment, so a read after NextValidToken or PopState already reflects the move. A
            // write repositions the delegate directly.
            get => edifParser.GetLinePos();
            set => edifParser.SetLinePos(value);
        }

        /// <summary>
        /// Reserved word identifier of the current reserved word being parsed.
        /// </summary>
        public int ResWordID => edifParser.GetResWordID();

        /// <summary>
        /// Token strings and optional sorted reserved word mapping.
        /// </summary>
        public RT_CommonInterfaces.IStrings Strings
        {
            // The getter and setter go straight to the delegate, and this class keeps no copy of
            // the list. The getter returns whatever the delegate currently holds, and there is no
            // local field to keep in step.
            get => edifParser.GetStrings();
            set => edifParser.SetStrings(value);
        }

        /// <summary>
        /// Current token directive code. Corresponds to one of the C-token* public constants.
        /// </summary>
        public int Token => edifParser.GetToken();

        /// <summary>
        /// Character position of the next token in the input line.
        /// </summary>
        public int TokenCharPos
        {
            // Together with the LinePos setter, this lets a caller move to a chosen line and
            // column. They are separate calls on the delegate, so setting one leaves the other
            // unchanged.
            get => edifParser.GetTokenCharPos();
            set => edifParser.SetTokenCharPos(value);
        }

        /// <summary>
        /// Scan the next token while the current token is CTokenWhiteChar.
        /// Returns the most recent token.
        /// </summary>
        public int NextValidToken()
        {
            // The skipping loop runs inside the delegate and this wrapper adds nothing. The
            // returned int is passed through unchanged, to be compared with the CToken constants
            // above.
            return edifParser.NextValidToken();
        }

        /// <summary>
        /// Restore the parser's input state to the most recently stored state using PushState.
        /// </summary>
        public int PopState()
        {
            // PushState and PopState are used as a pair to look ahead without consuming input. For
            // example, PushState, then NextValidToken twice, then PopState puts the input state
            // back to where it was before PushState. The tokens that were peeked are then read
            // again later. The saved states live in the delegate, and the int result is returned
            // unchanged.
            return edifParser.PopState();
        }

        /// <summary>
        /// Remember the input's current position by "pushing" it.
        /// </summary>
        public int PushState()
        {
            // Each PushState should be undone by exactly one PopState. An unmatched push leaves a
            // saved state behind in the delegate. What happens when popping with nothing pushed
            // depends on how the delegate treats an empty stack.
            return edifParser.PushState();
        }

        /// <summary>
        /// Returns the string associated with the current token in the input line.
        /// </summary>
        public string TokenString => edifParser.TokenString();

        /// <summary>
        /// Return the number of possibly reserved words in the sorted reserved words table.
        /// </summary>
        public int SortedResWordsCount => edifParser.SortedResWordsCount();

        /// <summary>
        /// Return the string value at the requested index.
        /// </summary>
        public string SortedResWords(int index)
        {
            // The index goes to the delegate unchanged. The delegate decides which indexes are
            // valid, and SortedResWordsCount reports how many entries the table holds.
            return edifParser.SortedResWords(index);
        }

        /// <summary>
        /// Initialize the built-in EDIF parser syntax.
        /// </summary>
        public void InitializeEDIFSyntax()
        {
            // The constructor does not call this. The delegate's built-in EDIF syntax is
            // initialized only when a caller invokes it explicitly; the call takes no arguments
            // and returns nothing.
            edifParser.InitializeEDIFSyntax();
        }

        /// <summary>
        /// Raise an exception with the message added to the generic "syntax error" message.
        /// </summary>
        public virtual void HandleSyntaxError(string msg)
        {
            // The base version always throws, so a caller that reaches it does not continue. For
            // example, HandleSyntaxError("bad port") raises EParserError with the message "Syntax
            // Error", a CR LF pair, then "bad port". A null msg concatenates as empty, leaving
            // just the prefix and the line break. Because the method is virtual, an override may
            // return normally instead, and callers would then carry on after the error.
            throw new EdifTypes.EParserError("Syntax Error\r\n" + msg);
        }

        /// <summary>
        /// Log a line type — for externally controlled logging.
        /// </summary>
        public virtual void LogLine(string msg)
        {
            // Default no-op: descendants may override to wire into their logging pipeline.
        }

        /// <summary>
        /// Create an instance of an EDIF acLoad.
        /// </summary>
        public virtual AutoEdifAcLoad CreateAcLoad()
        {
            // Each factory has the same shape: one new element built with this parser. The result
            // is never null and never cached, so two calls give two distinct objects that share
            // one delegate and one ParserDepth. An override must return the declared type or a
            // type derived from it.
            return new AutoEdifAcLoad(this);
        }

        /// <summary>
        /// Create an instance of an EDIF actual element.
        /// </summary>
        public virtual AutoEdifActual CreateActual()
        {
            // No factory catches anything, so an exception thrown by an element's constructor
            // passes straight out to the caller of the factory.
            return new AutoEdifActual(this);
        }

        /// <summary>
        /// Create an instance of an EDIF after element.
        /// </summary>
        public virtual AutoEdifAfter CreateAfter()
        {
            return new AutoEdifAfter(this);
        }

        /// <summary>
        /// From here most factories carry no summary; they follow the same pattern as CreateAcLoad.
        /// They are listed in alphabetical order of element name.
        /// </summary>
        public virtual AutoEdifAnnotate CreateAnnotate()
        {
            return new AutoEdifAnnotate(this);
        }

        public virtual AutoEdifApply CreateApply()
        {
            return new AutoEdifApply(this);
        }

        public virtual AutoEdifArc CreateArc()
        {
            return new AutoEdifArc(this);
        }

        public virtual AutoEdifArray CreateArray()
        {
            return new AutoEdifArray(this);
        }

        public virtual AutoEdifArrayMacro CreateArrayMacro()
        {
            return new AutoEdifArrayMacro(this);
        }

        public virtual AutoEdifArrayRelatedInfo CreateArrayRelatedInfo()
        {
            return new AutoEdifArrayRelatedInfo(this);
        }

        public virtual AutoEdifArraySite CreateArraySite()
        {
            return new AutoEdifArraySite(this);
        }

        public virtual AutoEdifAtLeast CreateAtLeast()
        {
            return new AutoEdifAtLeast(this);
        }

        public virtual AutoEdifAtMost CreateAtMost()
        {
            return new AutoEdifAtMost(this);
        }

        /// <summary>
        /// Create an instance of an EDIF author parser object.
        /// </summary>
        public virtual AutoEdifAuthor CreateAuthor()
        {
            // The factory passes only the parser reference, with no other arguments. Any further
            // setup of the new element happens inside its constructor or after the factory returns
            // it.
            return new AutoEdifAuthor(this);
        }

        public virtual AutoEdifBaseArray CreateBaseArray()
        {
            return new AutoEdifBaseArray(this);
        }

        public virtual AutoEdifBecomes CreateBecomes()
        {
            return new AutoEdifBecomes(this);
        }

        public virtual AutoEdifBetween CreateBetween()
        {
            return new AutoEdifBetween(this);
        }

        public virtual AutoEdifBoolean CreateBoolean()
        {
            return new AutoEdifBoolean(this);
        }

        public virtual AutoEdifBooleanDisplay CreateBooleanDisplay()
        {
            return new AutoEdifBooleanDisplay(this);
        }

        public virtual AutoEdifBooleanMap CreateBooleanMap()
        {
            return new AutoEdifBooleanMap(this);
        }

        public virtual AutoEdifBooleanValue CreateBooleanValue()
        {
            return new AutoEdifBooleanValue(this);
        }

        public virtual AutoEdifBorderPattern CreateBorderPattern()
        {
            return new AutoEdifBorderPattern(this);
        }

        public virtual AutoEdifBorderWidth CreateBorderWidth()
        {
            return new AutoEdifBorderWidth(this);
        }

        /// <summary>
        /// Create an instance of an EDIF boundingBox.
        /// </summary>
        public virtual AutoEdifBoundingBox CreateBoundingBox()
        {
            return new AutoEdifBoundingBox(this);
        }

        public virtual AutoEdifCell CreateCell()
        {
            return new AutoEdifCell(this);
        }

        public virtual AutoEdifCellRef CreateCellRef()
        {
            return new AutoEdifCellRef(this);
        }

        public virtual AutoEdifCellType CreateCellType()
        {
            return new AutoEdifCellType(this);
        }

        public virtual AutoEdifChange CreateChange()
        {
            return new AutoEdifChange(this);
        }

        public virtual AutoEdifCircle CreateCircle()
        {
            return new AutoEdifCircle(this);
        }

        /// <summary>
        /// Create an instance of an EDIF color.
        /// </summary>
        public virtual AutoEdifColor CreateColor()
        {
            return new AutoEdifColor(this);
        }

        public virtual AutoEdifComment CreateComment()
        {
            return new AutoEdifComment(this);
        }

        public virtual AutoEdifCommentGraphics CreateCommentGraphics()
        {
            return new AutoEdifCommentGraphics(this);
        }

        public virtual AutoEdifComplexString CreateComplexString()
        {
            return new AutoEdifComplexString(this);
        }

        public virtual AutoEdifCompound CreateCompound()
        {
            return new AutoEdifCompound(this);
        }

        public virtual AutoEdifConnectLocation CreateConnectLocation()
        {
            return new AutoEdifConnectLocation(this);
        }

        public virtual AutoEdifContents CreateContents()
        {
            return new AutoEdifContents(this);
        }

        public virtual AutoEdifCornerType CreateCornerType()
        {
            return new AutoEdifCornerType(this);
        }

        public virtual AutoEdifCriticality CreateCriticality()
        {
            return new AutoEdifCriticality(this);
        }

        public virtual AutoEdifCurrentMap CreateCurrentMap()
        {
            return new AutoEdifCurrentMap(this);
        }

        /// <summary>
        /// Create an instance of an EDIF curve.
        /// </summary>
        public virtual AutoEdifCurve CreateCurve()
        {
            return new AutoEdifCurve(this);
        }

        /// <summary>
        /// Create an instance of an EDIF cycle.
        /// </summary>
        public virtual AutoEdifCycle CreateCycle()
        {
            return new AutoEdifCycle(this);
        }

        public virtual AutoEdifDataOrigin CreateDataOrigin()
        {
            return new AutoEdifDataOrigin(this);
        }

        public virtual AutoEdifDcFanInLoad CreateDcFanInLoad()
        {
            return new AutoEdifDcFanInLoad(this);
        }

        public virtual AutoEdifDcFanOutLoad CreateDcFanOutLoad()
        {
            return new AutoEdifDcFanOutLoad(this);
        }

        public virtual AutoEdifDcMaxFanIn CreateDcMaxFanIn()
        {
            return new AutoEdifDcMaxFanIn(this);
        }

        public virtual AutoEdifDcMaxFanOut CreateDcMaxFanOut()
        {
            return new AutoEdifDcMaxFanOut(this);
        }

        public virtual AutoEdifDelay CreateDelay()
        {
            return new AutoEdifDelay(this);
        }

        public virtual AutoEdifDelta CreateDelta()
        {
            return new AutoEdifDelta(this);
        }

        public virtual AutoEdifDerivation CreateDerivation()
        {
            return new AutoEdifDerivation(this);
        }

        /// <summary>
        /// Overriding one factory changes only the objects produced through that method. For
        /// example, an override of CreateDesign has no effect on CreateDesignator or
        /// CreateDerivation, which build separate types.
        /// </summary>
        public virtual AutoEdifDesign CreateDesign()
        {
            return new AutoEdifDesign(this);
        }

        public virtual AutoEdifDesignator CreateDesignator()
        {
            return new AutoEdifDesignator(this);
        }

        public virtual AutoEdifDifference CreateDifference()
        {
            return new AutoEdifDifference(this);
        }

        public virtual AutoEdifDirection CreateDirection()
        {
            return new AutoEdifDirection(this);
        }

        public virtual AutoEdifDisplay CreateDisplay()
        {
            return new AutoEdifDisplay(this);
        }

        public virtual AutoEdifDominates CreateDominates()
        {
            return new AutoEdifDominates(this);
        }

        public virtual AutoEdifDot CreateDot()
        {
            return new AutoEdifDot(this);
        }

        public virtual AutoEdifDuration CreateDuration()
        {
            return new AutoEdifDuration(this);
        }

        public virtual AutoEdifE CreateE()
        {
            return new AutoEdifE(this);
        }

        public virtual AutoEdifEdif CreateEdif()
        {
            return new AutoEdifEdif(this);
        }

        public virtual AutoEdifEdifLevel CreateEdifLevel()
        {
            return new AutoEdifEdifLevel(this);
        }

        public virtual AutoEdifEdifVersion CreateEdifVersion()
        {
            return new AutoEdifEdifVersion(this);
        }

        public virtual AutoEdifEnclosureDistance CreateEnclosureDistance()
        {
            return new AutoEdifEnclosureDistance(this);
        }

        public virtual AutoEdifEndType CreateEndType()
        {
            return new AutoEdifEndType(this);
        }

        public virtual AutoEdifEntry CreateEntry()
        {
            return new AutoEdifEntry(this);
        }

        public virtual AutoEdifEvent CreateEvent()
        {
            return new AutoEdifEvent(this);
        }

        public virtual AutoEdifExactly CreateExactly()
        {
            return new AutoEdifExactly(this);
        }

        public virtual AutoEdifExternal CreateExternal()
        {
            return new AutoEdifExternal(this);
        }

        public virtual AutoEdifFabricate CreateFabricate()
        {
            return new AutoEdifFabricate(this);
        }

        public virtual AutoEdifFalse CreateFalse()
        {
            return new AutoEdifFalse(this);
        }

        /// <summary>
        /// Create an instance of an EDIF figure.
        /// </summary>
        public virtual AutoEdifFigure CreateFigure()
        {
            // The new figure gets no parent element from this call; only the parser is passed.
            // Where the object ends up in the element tree is left to whoever called the factory.
            return new AutoEdifFigure(this);
        }

        public virtual AutoEdifFigureArea CreateFigureArea()
        {
            return new AutoEdifFigureArea(this);
        }

        public virtual AutoEdifFigureGroup CreateFigureGroup()
        {
            return new AutoEdifFigureGroup(this);
        }

        public virtual AutoEdifFigureGroupObject CreateFigureGroupObject()
        {
            return new AutoEdifFigureGroupObject(this);
        }

        public virtual AutoEdifFigureGroupOverride CreateFigureGroupOverride()
        {
            return new AutoEdifFigureGroupOverride(this);
        }

        public virtual AutoEdifFigureGroupRef CreateFigureGroupRef()
        {
            return new AutoEdifFigureGroupRef(this);
        }

        public virtual AutoEdifFigureOp CreateFigureOp()
        {
            return new AutoEdifFigureOp(this);
        }

        public virtual AutoEdifFigurePerimeter CreateFigurePerimeter()
        {
            return new AutoEdifFigurePerimeter(this);
        }

        public virtual AutoEdifFigureWidth CreateFigureWidth()
        {
            return new AutoEdifFigureWidth(this);
        }

        public virtual AutoEdifFillPattern CreateFillPattern()
        {
            return new AutoEdifFillPattern(this);
        }

        public virtual AutoEdifFollow CreateFollow()
        {
            return new AutoEdifFollow(this);
        }

        /// <summary>
        /// CreateFollow, CreateFollow_Delay, CreateFollow_Source and CreateFollow_Target return
        /// four distinct types. An override of CreateFollow leaves the three underscored variants
        /// untouched, so each needs its own override.
        /// </summary>
        public virtual AutoEdifFollow_Delay CreateFollow_Delay()
        {
            return new AutoEdifFollow_Delay(this);
        }

        public virtual AutoEdifFollow_Source CreateFollow_Source()
        {
            return new AutoEdifFollow_Source(this);
        }

        public virtual AutoEdifFollow_Target CreateFollow_Target()
        {
            return new AutoEdifFollow_Target(this);
        }

        public virtual AutoEdifForbiddenEvent CreateForbiddenEvent()
        {
            return new AutoEdifForbiddenEvent(this);
        }

        public virtual AutoEdifForm CreateForm()
        {
            return new AutoEdifForm(this);
        }

        public virtual AutoEdifGlobalPortRef CreateGlobalPortRef()
        {
            return new AutoEdifGlobalPortRef(this);
        }

        public virtual AutoEdifGreaterThan CreateGreaterThan()
        {
            return new AutoEdifGreaterThan(this);
        }

        public virtual AutoEdifGridMap CreateGridMap()
        {
            return new AutoEdifGridMap(this);
        }

        public virtual AutoEdifIgnore CreateIgnore()
        {
            return new AutoEdifIgnore(this);
        }

        public virtual AutoEdifIncludeFigureGroup CreateIncludeFigureGroup()
        {
            return new AutoEdifIncludeFigureGroup(this);
        }

        public virtual AutoEdifInitial CreateInitial()
        {
            return new AutoEdifInitial(this);
        }

        public virtual AutoEdifInstance CreateInstance()
        {
            return new AutoEdifInstance(this);
        }

        /// <summary>
        /// CreateInstanceBackAnnotate, CreateNetBackAnnotate and CreatePortBackAnnotate build three
        /// unrelated types. Changing one does not affect the other two.
        /// </summary>
        public virtual AutoEdifInstanceBackAnnotate CreateInstanceBackAnnotate()
        {
            return new AutoEdifInstanceBackAnnotate(this);
        }

        public virtual AutoEdifInstanceGroup CreateInstanceGroup()
        {
            return new AutoEdifInstanceGroup(this);
        }

        public virtual AutoEdifInstanceMap CreateInstanceMap()
        {
            return new AutoEdifInstanceMap(this);
        }

        public virtual AutoEdifInstanceRef CreateInstanceRef()
        {
            return new AutoEdifInstanceRef(this);
        }

        /// <summary>
        /// No argument carries a value into the element. The object returned by CreateInteger
        /// starts with whatever its constructor sets, not with any value supplied here.
        /// </summary>
        public virtual AutoEdifInteger CreateInteger()
        {
            return new AutoEdifInteger(this);
        }

        public virtual AutoEdifIntegerArrayEntry CreateIntegerArrayEntry()
        {
            return new AutoEdifIntegerArrayEntry(this);
        }

        public virtual AutoEdifIntegerDisplay CreateIntegerDisplay()
        {
            return new AutoEdifIntegerDisplay(this);
        }

        public virtual AutoEdifInterface CreateInterface()
        {
            return new AutoEdifInterface(this);
        }

        public virtual AutoEdifInterFigureGroupSpacing CreateInterFigureGroupSpacing()
        {
            return new AutoEdifInterFigureGroupSpacing(this);
        }

        public virtual AutoEdifIntersection CreateIntersection()
        {
            return new AutoEdifIntersection(this);
        }

        public virtual AutoEdifIntraFigureGroupSpacing CreateIntraFigureGroupSpacing()
        {
            return new AutoEdifIntraFigureGroupSpacing(this);
        }

        public virtual AutoEdifInverse CreateInverse()
        {
            return new AutoEdifInverse(this);
        }

        public virtual AutoEdifIsolated CreateIsolated()
        {
            return new AutoEdifIsolated(this);
        }

        public virtual AutoEdifJoined CreateJoined()
        {
            return new AutoEdifJoined(this);
        }

        public virtual AutoEdifJustify CreateJustify()
        {
            return new AutoEdifJustify(this);
        }

        public virtual AutoEdifKeywordDisplay CreateKeywordDisplay()
        {
            return new AutoEdifKeywordDisplay(this);
        }

        public virtual AutoEdifKeywordLevel CreateKeywordLevel()
        {
            return new AutoEdifKeywordLevel(this);
        }

        public virtual AutoEdifKeywordMap CreateKeywordMap()
        {
            return new AutoEdifKeywordMap(this);
        }

        public virtual AutoEdifLessThan CreateLessThan()
        {
            return new AutoEdifLessThan(this);
        }

        /// <summary>
        /// The factories keep no record of what they built, and this class holds no list of created
        /// elements. Each returned object belongs to the caller from then on.
        /// </summary>
        public virtual AutoEdifLibrary CreateLibrary()
        {
            return new AutoEdifLibrary(this);
        }

        public virtual AutoEdifLibraryRef CreateLibraryRef()
        {
            return new AutoEdifLibraryRef(this);
        }

        public virtual AutoEdifListOfNets CreateListOfNets()
        {
            return new AutoEdifListOfNets(this);
        }

        public virtual AutoEdifListOfPorts CreateListOfPorts()
        {
            return new AutoEdifListOfPorts(this);
        }

        public virtual AutoEdifLoadDelay CreateLoadDelay()
        {
            return new AutoEdifLoadDelay(this);
        }

        /// <summary>
        /// AutoEdifLoadDelay_AcLoad is a different type from the AutoEdifAcLoad made by
        /// CreateAcLoad. An override of CreateAcLoad therefore does not change what this method
        /// returns.
        /// </summary>
        public virtual AutoEdifLoadDelay_AcLoad CreateLoadDelay_AcLoad()
        {
            return new AutoEdifLoadDelay_AcLoad(this);
        }

        public virtual AutoEdifLoadDelay_Time CreateLoadDelay_Time()
        {
            return new AutoEdifLoadDelay_Time(this);
        }

        public virtual AutoEdifLogicAssign CreateLogicAssign()
        {
            return new AutoEdifLogicAssign(this);
        }

        /// <summary>
        /// LogicAssign, LogicAssign_Source and LogicAssign_Target are three separate types with
        /// three separate factories, split the same way as the Follow factories.
        /// </summary>
        public virtual AutoEdifLogicAssign_Source CreateLogicAssign_Source()
        {
            return new AutoEdifLogicAssign_Source(this);
        }

        public virtual AutoEdifLogicAssign_Target CreateLogicAssign_Target()
        {
            return new AutoEdifLogicAssign_Target(this);
        }

        public virtual AutoEdifLogicInput CreateLogicInput()
        {
            return new AutoEdifLogicInput(this);
        }

        public virtual AutoEdifLogicList CreateLogicList()
        {
            return new AutoEdifLogicList(this);
        }

        public virtual AutoEdifLogicMapInput CreateLogicMapInput()
        {
            return new AutoEdifLogicMapInput(this);
        }

        public virtual AutoEdifLogicMapOutput CreateLogicMapOutput()
        {
            return new AutoEdifLogicMapOutput(this);
        }

        public virtual AutoEdifLogicOneOf CreateLogicOneOf()
        {
            return new AutoEdifLogicOneOf(this);
        }

        public virtual AutoEdifLogicOutput CreateLogicOutput()
        {
            return new AutoEdifLogicOutput(this);
        }

        public virtual AutoEdifLogicPort CreateLogicPort()
        {
            return new AutoEdifLogicPort(this);
        }

        public virtual AutoEdifLogicRef CreateLogicRef()
        {
            return new AutoEdifLogicRef(this);
        }

        public virtual AutoEdifLogicValue CreateLogicValue()
        {
            return new AutoEdifLogicValue(this);
        }

        public virtual AutoEdifLogicWaveform CreateLogicWaveform()
        {
            return new AutoEdifLogicWaveform(this);
        }

        public virtual AutoEdifMaintain CreateMaintain()
        {
            return new AutoEdifMaintain(this);
        }

        public virtual AutoEdifMatch CreateMatch()
        {
            return new AutoEdifMatch(this);
        }

        public virtual AutoEdifMember CreateMember()
        {
            return new AutoEdifMember(this);
        }

        public virtual AutoEdifMiNoMax CreateMiNoMax()
        {
            return new AutoEdifMiNoMax(this);
        }

        public virtual AutoEdifMiNoMaxDisplay CreateMiNoMaxDisplay()
        {
            return new AutoEdifMiNoMaxDisplay(this);
        }

        public virtual AutoEdifMiNoMaxValue CreateMiNoMaxValue()
        {
            return new AutoEdifMiNoMaxValue(this);
        }

        public virtual AutoEdifMnm CreateMnm()
        {
            return new AutoEdifMnm(this);
        }

        /// <summary>
        /// CreateMnm and the three Mnm_ factories each build their own type. They are also separate
        /// from CreateMiNoMax, CreateMiNoMaxDisplay and CreateMiNoMaxValue, so overriding any one
        /// of these leaves the rest unchanged.
        /// </summary>
        public virtual AutoEdifMnm_Maximal CreateMnm_Maximal()
        {
            return new AutoEdifMnm_Maximal(this);
        }

        public virtual AutoEdifMnm_Minimal CreateMnm_Minimal()
        {
            return new AutoEdifMnm_Minimal(this);
        }

        public virtual AutoEdifMnm_Nominal CreateMnm_Nominal()
        {
            return new AutoEdifMnm_Nominal(this);
        }

        public virtual AutoEdifMultipleValueSet CreateMultipleValueSet()
        {
            return new AutoEdifMultipleValueSet(this);
        }

        public virtual AutoEdifMustJoin CreateMustJoin()
        {
            return new AutoEdifMustJoin(this);
        }

        /// <summary>
        /// CreateName, CreateNameDef, CreateNameDefWithArray, CreateNameRef and
        /// CreateNameRefWithMember each return their own type. No factory in this class calls
        /// another, so which one is used depends wholly on the caller.
        /// </summary>
        public virtual AutoEdifName CreateName()
        {
            return new AutoEdifName(this);
        }

        public virtual AutoEdifNameDef CreateNameDef()
        {
            return new AutoEdifNameDef(this);
        }

        public virtual AutoEdifNameDefWithArray CreateNameDefWithArray()
        {
            return new AutoEdifNameDefWithArray(this);
        }

        public virtual AutoEdifNameRef CreateNameRef()
        {
            return new AutoEdifNameRef(this);
        }

        public virtual AutoEdifNameRefWithMember CreateNameRefWithMember()
        {
            return new AutoEdifNameRefWithMember(this);
        }

        public virtual AutoEdifNet CreateNet()
        {
            return new AutoEdifNet(this);
        }

        public virtual AutoEdifNetBackAnnotate CreateNetBackAnnotate()
        {
            return new AutoEdifNetBackAnnotate(this);
        }

        public virtual AutoEdifNetBundle CreateNetBundle()
        {
            return new AutoEdifNetBundle(this);
        }

        public virtual AutoEdifNetDelay CreateNetDelay()
        {
            return new AutoEdifNetDelay(this);
        }

        public virtual AutoEdifNetGroup CreateNetGroup()
        {
            return new AutoEdifNetGroup(this);
        }

        public virtual AutoEdifNetMap CreateNetMap()
        {
            return new AutoEdifNetMap(this);
        }

        public virtual AutoEdifNetRef CreateNetRef()
        {
            return new AutoEdifNetRef(this);
        }

        public virtual AutoEdifNoChange CreateNoChange()
        {
            return new AutoEdifNoChange(this);
        }

        public virtual AutoEdifNonPermutable CreateNonPermutable()
        {
            return new AutoEdifNonPermutable(this);
        }

        public virtual AutoEdifNotAllowed CreateNotAllowed()
        {
            return new AutoEdifNotAllowed(this);
        }

        public virtual AutoEdifNotchSpacing CreateNotchSpacing()
        {
            return new AutoEdifNotchSpacing(this);
        }

        public virtual AutoEdifNumber CreateNumber()
        {
            return new AutoEdifNumber(this);
        }

        public virtual AutoEdifNumberDefinition CreateNumberDefinition()
        {
            return new AutoEdifNumberDefinition(this);
        }

        public virtual AutoEdifNumberDisplay CreateNumberDisplay()
        {
            return new AutoEdifNumberDisplay(this);
        }

        public virtual AutoEdifOffPageConnector CreateOffPageConnector()
        {
            return new AutoEdifOffPageConnector(this);
        }

        public virtual AutoEdifOffsetEvent CreateOffsetEvent()
        {
            return new AutoEdifOffsetEvent(this);
        }

        public virtual AutoEdifOpenShape CreateOpenShape()
        {
            return new AutoEdifOpenShape(this);
        }

        public virtual AutoEdifOrientation CreateOrientation()
        {
            return new AutoEdifOrientation(this);
        }

        public virtual AutoEdifOrigin CreateOrigin()
        {
            return new AutoEdifOrigin(this);
        }

        public virtual AutoEdifOverhangDistance CreateOverhangDistance()
        {
            return new AutoEdifOverhangDistance(this);
        }

        public virtual AutoEdifOverlapDistance CreateOverlapDistance()
        {
            return new AutoEdifOverlapDistance(this);
        }

        public virtual AutoEdifOversize CreateOversize()
        {
            return new AutoEdifOversize(this);
        }

        public virtual AutoEdifOwner CreateOwner()
        {
            return new AutoEdifOwner(this);
        }

        /// <summary>
        /// Every factory is public as well as virtual, so code outside the parser can also build
        /// elements directly. Each such element is still bound to this parser instance.
        /// </summary>
        public virtual AutoEdifPage CreatePage()
        {
            return new AutoEdifPage(this);
        }

        public virtual AutoEdifPageSize CreatePageSize()
        {
            return new AutoEdifPageSize(this);
        }

        public virtual AutoEdifParameter CreateParameter()
        {
            return new AutoEdifParameter(this);
        }

        public virtual AutoEdifParameterAssign CreateParameterAssign()
        {
            return new AutoEdifParameterAssign(this);
        }

        public virtual AutoEdifParameterDisplay CreateParameterDisplay()
        {
            return new AutoEdifParameterDisplay(this);
        }

        public virtual AutoEdifPath CreatePath()
        {
            return new AutoEdifPath(this);
        }

        public virtual AutoEdifPathDelay CreatePathDelay()
        {
            return new AutoEdifPathDelay(this);
        }

        public virtual AutoEdifPathWidth CreatePathWidth()
        {
            return new AutoEdifPathWidth(this);
        }

        public virtual AutoEdifPermutable CreatePermutable()
        {
            return new AutoEdifPermutable(this);
        }

        public virtual AutoEdifPhysicalDesignRule CreatePhysicalDesignRule()
        {
            return new AutoEdifPhysicalDesignRule(this);
        }

        public virtual AutoEdifPlug CreatePlug()
        {
            return new AutoEdifPlug(this);
        }

        public virtual AutoEdifPoint CreatePoint()
        {
            return new AutoEdifPoint(this);
        }

        public virtual AutoEdifPointDisplay CreatePointDisplay()
        {
            return new AutoEdifPointDisplay(this);
        }

        public virtual AutoEdifPointList CreatePointList()
        {
            return new AutoEdifPointList(this);
        }

        public virtual AutoEdifPolygon CreatePolygon()
        {
            return new AutoEdifPolygon(this);
        }

        /// <summary>
        /// The base factories never return null, because they only use new. An override that
        /// returns null would pass null to callers, so the non-null guarantee holds only while no
        /// such override is in place.
        /// </summary>
        public virtual AutoEdifPort CreatePort()
        {
            return new AutoEdifPort(this);
        }

        public virtual AutoEdifPortBackAnnotate CreatePortBackAnnotate()
        {
            return new AutoEdifPortBackAnnotate(this);
        }

        public virtual AutoEdifPortBundle CreatePortBundle()
        {
            return new AutoEdifPortBundle(this);
        }

        public virtual AutoEdifPortDelay CreatePortDelay()
        {
            return new AutoEdifPortDelay(this);
        }

        public virtual AutoEdifPortGroup CreatePortGroup()
        {
            return new AutoEdifPortGroup(this);
        }

        public virtual AutoEdifPortImplementation CreatePortImplementation()
        {
            return new AutoEdifPortImplementation(this);
        }

        public virtual AutoEdifPortInstance CreatePortInstance()
        {
            return new AutoEdifPortInstance(this);
        }

        public virtual AutoEdifPortList CreatePortList()
        {
            return new AutoEdifPortList(this);
        }

        public virtual AutoEdifPortListAlias CreatePortListAlias()
        {
            return new AutoEdifPortListAlias(this);
        }

        public virtual AutoEdifPortMap CreatePortMap()
        {
            return new AutoEdifPortMap(this);
        }

        public virtual AutoEdifPortRef CreatePortRef()
        {
            return new AutoEdifPortRef(this);
        }

        public virtual AutoEdifProgram CreateProgram()
        {
            return new AutoEdifProgram(this);
        }

        public virtual AutoEdifProperty CreateProperty()
        {
            return new AutoEdifProperty(this);
        }

        public virtual AutoEdifPropertyDisplay CreatePropertyDisplay()
        {
            return new AutoEdifPropertyDisplay(this);
        }

        public virtual AutoEdifProtectionFrame CreateProtectionFrame()
        {
            return new AutoEdifProtectionFrame(this);
        }

        public virtual AutoEdifPt CreatePt()
        {
            return new AutoEdifPt(this);
        }

        /// <summary>
        /// CreateRange and CreateRangeVector build two distinct types, with no shared construction
        /// path between them.
        /// </summary>
        public virtual AutoEdifRange CreateRange()
        {
            return new AutoEdifRange(this);
        }

        public virtual AutoEdifRangeVector CreateRangeVector()
        {
            return new AutoEdifRangeVector(this);
        }

        /// <summary>
        /// Create an instance of an EDIF rectangle.
        /// </summary>
        public virtual AutoEdifRectangle CreateRectangle()
        {
            // The factory call itself does not read or move input. LinePos, TokenCharPos, Token
            // and ParserDepth stay as they were unless the element's own constructor changes them.
            return new AutoEdifRectangle(this);
        }

        public virtual AutoEdifRectangleSize CreateRectangleSize()
        {
            return new AutoEdifRectangleSize(this);
        }

        public virtual AutoEdifRename CreateRename()
        {
            return new AutoEdifRename(this);
        }

        public virtual AutoEdifResolves CreateResolves()
        {
            return new AutoEdifResolves(this);
        }

        public virtual AutoEdifScale CreateScale()
        {
            return new AutoEdifScale(this);
        }

        /// <summary>
        /// Create an instance of an EDIF scaledInteger element.
        /// </summary>
        public virtual AutoEdifScaledInteger CreateScaledInteger()
        {
            return new AutoEdifScaledInteger(this);
        }

        public virtual AutoEdifScaleX CreateScaleX()
        {
            return new AutoEdifScaleX(this);
        }

        public virtual AutoEdifScaleY CreateScaleY()
        {
            return new AutoEdifScaleY(this);
        }

        public virtual AutoEdifSection CreateSection()
        {
            return new AutoEdifSection(this);
        }

        public virtual AutoEdifShape CreateShape()
        {
            return new AutoEdifShape(this);
        }

        public virtual AutoEdifSimulate CreateSimulate()
        {
            return new AutoEdifSimulate(this);
        }

        public virtual AutoEdifSimulationInfo CreateSimulationInfo()
        {
            return new AutoEdifSimulationInfo(this);
        }

        public virtual AutoEdifSingleValueSet CreateSingleValueSet()
        {
            return new AutoEdifSingleValueSet(this);
        }

        public virtual AutoEdifSite CreateSite()
        {
            return new AutoEdifSite(this);
        }

        public virtual AutoEdifSocket CreateSocket()
        {
            return new AutoEdifSocket(this);
        }

        public virtual AutoEdifSocketSet CreateSocketSet()
        {
            return new AutoEdifSocketSet(this);
        }

        public virtual AutoEdifStatus CreateStatus()
        {
            return new AutoEdifStatus(this);
        }

        public virtual AutoEdifSteady CreateSteady()
        {
            return new AutoEdifSteady(this);
        }

        /// <summary>
        /// Create an instance of an EDIF string.
        /// </summary>
        public virtual AutoEdifString CreateString()
        {
            // CreateString builds an AutoEdifString only. CreateStringArrayEntry,
            // CreateStringDisplay and CreateComplexString each return separate types with their
            // own factories.
            return new AutoEdifString(this);
        }

        public virtual AutoEdifStringArrayEntry CreateStringArrayEntry()
        {
            return new AutoEdifStringArrayEntry(this);
        }

        public virtual AutoEdifStringDisplay CreateStringDisplay()
        {
            return new AutoEdifStringDisplay(this);
        }

        public virtual AutoEdifStrong CreateStrong()
        {
            return new AutoEdifStrong(this);
        }

        public virtual AutoEdifSymbol CreateSymbol()
        {
            return new AutoEdifSymbol(this);
        }

        public virtual AutoEdifSymmetry CreateSymmetry()
        {
            return new AutoEdifSymmetry(this);
        }

        public virtual AutoEdifTable CreateTable()
        {
            return new AutoEdifTable(this);
        }

        public virtual AutoEdifTableDefault CreateTableDefault()
        {
            return new AutoEdifTableDefault(this);
        }

        public virtual AutoEdifTechnology CreateTechnology()
        {
            return new AutoEdifTechnology(this);
        }

        public virtual AutoEdifTextHeight CreateTextHeight()
        {
            return new AutoEdifTextHeight(this);
        }

        public virtual AutoEdifTimeInterval CreateTimeInterval()
        {
            return new AutoEdifTimeInterval(this);
        }

        /// <summary>
        /// CreateTimeInterval, CreateTimeInterval_Start and CreateTimeInterval_End produce three
        /// separate types. Replacing the interval element does not replace its underscored
        /// variants.
        /// </summary>
        public virtual AutoEdifTimeInterval_End CreateTimeInterval_End()
        {
            return new AutoEdifTimeInterval_End(this);
        }

        public virtual AutoEdifTimeInterval_Start CreateTimeInterval_Start()
        {
            return new AutoEdifTimeInterval_Start(this);
        }

        public virtual AutoEdifTimeStamp CreateTimeStamp()
        {
            return new AutoEdifTimeStamp(this);
        }

        public virtual AutoEdifTiming CreateTiming()
        {
            return new AutoEdifTiming(this);
        }

        public virtual AutoEdifTransform CreateTransform()
        {
            return new AutoEdifTransform(this);
        }

        public virtual AutoEdifTransition CreateTransition()
        {
            return new AutoEdifTransition(this);
        }

        /// <summary>
        /// CreateTransition_Element is separate from CreateTransition. A subclass that swaps one
        /// type must override the other as well if both are to change.
        /// </summary>
        public virtual AutoEdifTransition_Element CreateTransition_Element()
        {
            return new AutoEdifTransition_Element(this);
        }

        public virtual AutoEdifTrigger CreateTrigger()
        {
            return new AutoEdifTrigger(this);
        }

        /// <summary>
        /// CreateTrue and CreateFalse return two distinct types. The caller chooses between them by
        /// which factory it calls, not by passing a flag.
        /// </summary>
        public virtual AutoEdifTrue CreateTrue()
        {
            return new AutoEdifTrue(this);
        }

        public virtual AutoEdifTypedValue CreateTypedValue()
        {
            return new AutoEdifTypedValue(this);
        }

        public virtual AutoEdifUnconstrained CreateUnconstrained()
        {
            return new AutoEdifUnconstrained(this);
        }

        public virtual AutoEdifUndefined CreateUndefined()
        {
            return new AutoEdifUndefined(this);
        }

        public virtual AutoEdifUnion CreateUnion()
        {
            return new AutoEdifUnion(this);
        }

        public virtual AutoEdifUnit CreateUnit()
        {
            return new AutoEdifUnit(this);
        }

        public virtual AutoEdifUnused CreateUnused()
        {
            return new AutoEdifUnused(this);
        }

        public virtual AutoEdifUserData CreateUserData()
        {
            return new AutoEdifUserData(this);
        }

        public virtual AutoEdifVersion CreateVersion()
        {
            return new AutoEdifVersion(this);
        }

        public virtual AutoEdifView CreateView()
        {
            return new AutoEdifView(this);
        }

        /// <summary>
        /// CreateViewList, CreateViewMap, CreateViewRef and CreateViewType each build their own
        /// type, separate from the AutoEdifView made by CreateView.
        /// </summary>
        public virtual AutoEdifViewList CreateViewList()
        {
            return new AutoEdifViewList(this);
        }

        public virtual AutoEdifViewMap CreateViewMap()
        {
            return new AutoEdifViewMap(this);
        }

        public virtual AutoEdifViewRef CreateViewRef()
        {
            return new AutoEdifViewRef(this);
        }

        public virtual AutoEdifViewType CreateViewType()
        {
            return new AutoEdifViewType(this);
        }

        public virtual AutoEdifVisible CreateVisible()
        {
            return new AutoEdifVisible(this);
        }

        public virtual AutoEdifVoltageMap CreateVoltageMap()
        {
            // This is the last factory in the alphabetical list. A new EDIF element type needs its
            // own AutoEdif class whose constructor takes this parser, plus a matching virtual
            // Create method here.
            return new AutoEdifVoltageMap(this);
        }
    }
}
