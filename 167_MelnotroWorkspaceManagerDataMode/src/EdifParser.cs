/*
 * Specializes the generated EDIF parser. Its factory overrides make the base reader build this
 * project's cell, design, library and related subclasses, so the result of Read_Edif can be cast
 * to Edif and its list entries to the subclass types. Lookahead helpers save and restore the token
 * position around a peek, and generic readers consume user data and unrecognized forms by skipping
 * their contents. Run parses a set of lines, turns a syntax error into a one-based line and
 * column, and asks the text editor to jump there. Every rename object created is kept so names can
 * later be reset to their quoted originals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.DotNetSupport;
using RT_ClientServerInterface;



namespace Melnotro.WorkspaceManager.DataModel
{
    internal class EdifParser : EDIFAutoParser
    {
        #region Public Properties
        /// <summary>
        /// One-based column of a syntax error found by Run. It is -1 when there was none or when
        /// the failure was not a parser error.
        /// </summary>
        public int Error_ColumnNumber { get; set; }

        public int Error_LineNumber { get; set; }

        public StreamWriter LogFile { get; private set; }

        public List<EdifRename> MasterRenameList { get; private set; }
        #endregion

        /// <summary>
        /// Token kinds as reported by the base tokenizer's Token property.
        /// </summary>
        private const int TokenKind_String = 1;
        private const int TokenKind_Literal = 3;
        private const int TokenKind_Number = 4;
        private const int TokenKind_ReservedWord = 6;

        /// <summary>
        /// Reserved-word ids index EdifTypes.CReservedWords; entries 6 and 7 there are the open and
        /// close parentheses.
        /// </summary>
        private const int ResWord_OpenParen = 6;
        private const int ResWord_CloseParen = 7;
        private const int ResWord_UserData = 303;

        string documentPath;
        #region Constructors

        /// <summary>
        /// Builds the syntax tables before anything is read. documentPath is used only to locate
        /// the editor window when reporting an error.
        /// </summary>
        public EdifParser(string aDocumentPath)
        {
            InitializeEDIFSyntax();
            MasterRenameList = new List<EdifRename>();
            documentPath = aDocumentPath;
        }


        #endregion

        #region Overridden Methods

        /// <summary>
        /// Each Create override returns the matching subclass. The BuildLinks methods of Edif,
        /// libraries and cells rely on this when they cast list entries.
        /// </summary>
        public override AutoEdifCell CreateCell()
        {
            return new EdifCell(this);
        }

        public override AutoEdifDesign CreateDesign()
        {
            return new EdifDesign(this);
        }

        public override AutoEdifEdif CreateEdif()
        {
            return new Edif(this);
        }

        public override AutoEdifExternal CreateExternal()
        {
            return new EdifExternal(this);
        }

        public override AutoEdifInstance CreateInstance()
        {
            return new EdifInstance(this);
        }

        public override AutoEdifLibrary CreateLibrary()
        {
            return new EdifLibrary(this);
        }

        public override AutoEdifNameDef CreateNameDef()
        {
            return new EdifNameDef(this);
        }

        public override AutoEdifNameDefWithArray CreateNameDefWithArray()
        {
            return new EdifNameDefWithArray(this);
        }

        public override AutoEdifNameRef CreateNameRef()
        {
            return new EdifNameRef(this);
        }

        public override AutoEdifNameRefWithMember CreateNameRefWithMember()
        {
            return new EdifNameRefWithMember(this);
        }

        public override AutoEdifNet CreateNet()
        {
            return new EdifNet(this);
        }

        public override AutoEdifPort CreatePort()
        {
            return new EdifPort(this);
        }

        public override AutoEdifPortRef CreatePortRef()
        {
            return new EdifPortRef(this);
        }

        public override AutoEdifProperty CreateProperty()
        {
            return new EdifProperty(this);
        }

        /// <summary>
        /// Every rename is recorded in creation order so ResetNamesToOriginals can revisit all of
        /// them after linking.
        /// </summary>
        public override AutoEdifRename CreateRename()
        {
            var renameObj = new EdifRename(this);
            MasterRenameList.Add(renameObj);
            return renameObj;
        }

        public override AutoEdifView CreateView()
        {
            return new EdifView(this);
        }

        public override AutoEdifViewRef CreateViewRef()
        {
            return new EdifViewRef(this);
        }

        /// <summary>
        /// Writes each sorted reserved word with its index, right-aligned to three characters, one
        /// per line. The file in the temp folder is overwritten on every call.
        /// </summary>
        public void DumpReservedWordsToFile()
        {
            var sw = new StreamWriter(Path.Combine(Path.GetTempPath(), "x.y"), false);
            using (sw)
            {
                for (int i = 0, count = SortedResWordsCount; i < count; i++)
                {
                    sw.WriteLine(i.ToString().PadLeft(3) + "  " + SortedResWords(i));
                }
            }
        }

        /// <summary>
        /// Consumes the next token. A reserved word with a different id, or any other token kind,
        /// raises a parser error naming both the token found and the word expected.
        /// </summary>
        public override void ExpectReservedWord(int reserverdWord)
        {
            NextValidToken();
            if ((Token == TokenKind_ReservedWord) && (ResWordID == reserverdWord))
            {
                return;
            }
            throw new EdifTypes.EParserError("Syntax Error - Found \"" + TokenString + "\"" + "\r" + "Expected " + EdifTypes.CReservedWords[reserverdWord], this);
        }

        /// <summary>
        /// Consumes the offending token, and the opening parenthesis before it if there is one.
        /// This makes the reported text, and the position Run reads afterwards, point at the
        /// keyword that failed.
        /// </summary>
        public override void HandleSyntaxError(string msg)
        {
            if (PeekReservedWord() == ResWord_OpenParen)
            {
                NextValidToken();
            }
            NextValidToken();

            throw new EdifTypes.EParserError("Syntax Error - Found \"" + TokenString + "\"" + "\r" + msg, this);
        }

        public override void LogLine(string msg)
        {
        }

        /// <summary>
        /// Lookahead only: the pushed state is restored, so the token stays unread.
        /// </summary>
        public bool NextIsNumber()
        {
            PushState();
            NextValidToken();
            bool result = (Token == TokenKind_Number);
            PopState();
            return result;
        }

        public bool NextIsString()
        {
            PushState();
            NextValidToken();
            bool result = (Token == TokenKind_String);
            PopState();
            return result;
        }

        /// <summary>
        /// Looks past one opening parenthesis to report the keyword that starts the next structure;
        /// for "(cell ..." it returns the id of Cell. Without a parenthesis it reports the next
        /// token itself. The expect call follows a peek that has just seen the parenthesis, and
        /// PopState restores the position either way.
        /// </summary>
        public override int PeekNextStructure()
        {
            PushState();
            if (PeekReservedWord() == ResWord_OpenParen)
            {
                ExpectReservedWord(ResWord_OpenParen);
            }
            int result = PeekReservedWord();
            PopState();
            return result;
        }

        /// <summary>
        /// Returns -1 for any token that is not a reserved word, leaving the position unchanged.
        /// </summary>
        public override int PeekReservedWord()
        {
            PushState();
            NextValidToken();
            int result;
            if (Token == TokenKind_ReservedWord)
            {
                result = ResWordID;
            }
            else
            {
                result = -1;
            }
            PopState();
            return result;
        }

        /// <summary>
        /// Consumes an unrecognized form whole. After the opening parenthesis and its name, nested
        /// forms are read recursively, and numbers, strings and identifiers are read and dropped
        /// until the matching close parenthesis. Only the name is kept on the result.
        /// </summary>
        public override AutoEdifForm Read_Form()
        {
            var result = new AutoEdifForm(this);

            LogLine("Read_Form Entry");

            ParserDepth++;

            ExpectReservedWord(ResWord_OpenParen);
            result.FNameRef = Read_NameRef();

            while (PeekReservedWord() != ResWord_CloseParen)
            {
                // Parentheses are tested first so nested forms recurse instead of falling through
                // to Read_Identifier, which would reject a parenthesis.
                if (PeekReservedWord() == ResWord_OpenParen)
                {
                    Read_Form();
                }
                else if (NextIsNumber())
                {
                    Read_IntegerToken();
                }
                else if (NextIsString())
                {
                    Read_StringToken();
                }
                else
                {
                    Read_Identifier();
                }
            }

            ExpectReservedWord(ResWord_CloseParen);

            ParserDepth--;

            LogLine("Read_Form Exit");
            return result;
        }

        /// <summary>
        /// Accepts a reserved word, a number or a literal. A reserved word is returned in its
        /// spelling from CReservedWords rather than as written in the source, so a keyword used as
        /// a name comes back in the table's form.
        /// </summary>
        public override string Read_Identifier()
        {
            string result = string.Empty;
            NextValidToken();

            if (Token == TokenKind_ReservedWord)
            {
                result += EdifTypes.CReservedWords[ResWordID];
            }
            else if (Token == TokenKind_Number)
            {
                result += TokenString;
            }
            else if (Token == TokenKind_Literal)
            {
                result += TokenString;
            }
            else
            {
                throw new EdifTypes.EParserError("Syntax Error - Found \"" + TokenString + "\"" + "\r" + "Expected Indentifier", this);
            }
            return result;
        }

        /// <summary>
        /// int.Parse raises its own exception, not a parser error, for a number outside the int
        /// range. Run then returns null without recording a position.
        /// </summary>
        public override int Read_IntegerToken()
        {
            NextValidToken();
            if (Token != TokenKind_Number)
            {
                throw new EdifTypes.EParserError("Syntax Error - Found \"" + TokenString + "\"" + "\r" + "Expected Integer Token", this);
            }
            return int.Parse(TokenString);
        }

        public override string Read_StringToken()
        {
            NextValidToken();
            if (Token != TokenKind_String)
            {
                throw new EdifTypes.EParserError("Syntax Error - Found \"" + TokenString + "\"" + "\r" + "Expected String Token", this);
            }
            return TokenString;
        }

        /// <summary>
        /// Uses the same skipping loop as Read_Form, but the form must start with the UserData
        /// keyword and only the identifier after it is kept.
        /// </summary>
        public override AutoEdifUserData Read_UserData()
        {
            var result = new AutoEdifUserData(this);

            LogLine("Read_UserData Entry");

            ParserDepth++;

            ExpectReservedWord(ResWord_OpenParen);
            ExpectReservedWord(ResWord_UserData);
            result.FIdentifier = Read_Identifier();

            while (PeekReservedWord() != ResWord_CloseParen)
            {
                if (PeekReservedWord() == ResWord_OpenParen)
                {
                    Read_Form();
                }
                else if (NextIsNumber())
                {
                    Read_IntegerToken();
                }
                else if (NextIsString())
                {
                    Read_StringToken();
                }
                else
                {
                    Read_Identifier();
                }
            }

            ExpectReservedWord(ResWord_CloseParen);

            ParserDepth--;
            LogLine("Read_UserData Exit");
            return result;
        }

        /// <summary>
        /// Replaces each rename's identifier with its quoted string, quotes removed; renames
        /// without a string keep their identifier. This runs after linking, so the keys already
        /// stored in the sorted lookup lists stay as they were.
        /// </summary>
        public void ResetNamesToOriginals()
        {
            for (int i = 0, count = MasterRenameList.Count; i < count; i++)
            {
                var edifRenameObj = MasterRenameList[i];
                if (edifRenameObj.FComplexString != null)
                {
                    edifRenameObj.FIdentifier = EdifUtils.StripQuotes(edifRenameObj.FComplexString.FStringToken);
                }
            }
        }

        /// <summary>
        /// Returns the parsed document, or null on any exception. The log file is recreated in the
        /// temp folder on each run and closed by the using block. Strings must be assigned before
        /// Read_Edif reads from it.
        /// </summary>
        public Edif Run(DXP.TStrings lines)
        {
            Error_LineNumber = -1;
            Error_ColumnNumber = -1;
            LogFile = new StreamWriter(Path.Combine(Path.GetTempPath(), "EdifParser.log"), false);
            DumpReservedWordsToFile();

            Strings = lines;
            using (LogFile)
            {
                try
                {
                    return (Edif)Read_Edif();
                }
                catch (Exception e)
                {
                    // A syntax error stops the reading at the token it found: the position shown.
                    if (e is EdifTypes.EParserError)
                    {
                        Error_LineNumber = LinePos + 1;
                        Error_ColumnNumber = TokenCharPos + 1;
                    }
                    // Other exceptions leave the line at -1, so no cross-probe happens for them.
                    if (Error_LineNumber != -1)
                    {
                        CrossProbeToTextFile(documentPath, Error_LineNumber, Error_ColumnNumber);
                    }
                    return null;
                }
            }
        }

        static void CrossProbeToTextFile(string documentPath, int lineNumber, int columnNumber)
        {
            IServerDocument sd = DXP.GlobalVars.Client.GetDocumentByPath(documentPath);
            if (sd == null)
            {
                return;
            }

            DXP.GlobalVars.Client.ShowDocument(sd);

            var pl = new DXP.ParameterList();
            pl.AddOrReplaceParameter("TargetFilename", documentPath);
            pl.AddOrReplaceParameter("FocusWindows", "True");
            pl.AddOrReplaceParameter("Kind", "Position");
            pl.AddOrReplaceParameter("LineNumber", (lineNumber-1).ToString());
            pl.AddOrReplaceParameter("ColumnNumber", (columnNumber-1).ToString());
            pl.AddOrReplaceParameter("SelectionLength", "10");

            string pls = pl.ToString();
            DXP.Utils.MessageRouterSendCommandToModule("TEXTEDIT:CrossProbeNotify", ref pls, DXP.GlobalVars.Client.GetCurrentView());
        }

        #endregion
    }
}
