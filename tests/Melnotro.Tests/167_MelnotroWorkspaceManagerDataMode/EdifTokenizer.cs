using System;
using System.Collections.Generic;
using System.Linq;
using DelphiObjects_Interfaces;
using Melnotro.WorkspaceManager.DataModel;
using RT_CommonInterfaces;

namespace Melnotro.Tests.WorkspaceManagerDataModel
{
    /// <summary>
    /// The host's EDIF tokenizer (the native workspace library's EDIF parser, which its object
    /// factory makes for 167's parser and Mono cannot load): over the lines set it reads one token at a
    /// time, skipping blanks and line ends: each special character a reserved word, a string in double
    /// quotes (quotes kept), an integer, an EDIF keyword (any case) a reserved word numbered as the
    /// parser's table numbers them, any other word a symbol. Its states are pushed and popped around
    /// the parser's look-aheads.
    /// </summary>
    internal sealed class EdifTokenizer : IEDIFParser
    {
        private static readonly string[] Words = EdifTypes.CReservedWords;
        private readonly Stack<(int, int, int, int, int, string)> states = new Stack<(int, int, int, int, int, string)>();
        private IStrings lines;
        private int line, next, charPos, token, resWordId;
        private string text = string.Empty;

        public int PushState()
        {
            states.Push((line, next, charPos, token, resWordId, text));
            return states.Count;
        }

        public int PopState()
        {
            (line, next, charPos, token, resWordId, text) = states.Pop();
            return states.Count;
        }

        public int NextValidToken()
        {
            for (; line < lines.GetCount(); line++, next = 0)
            {
                string s = lines.GetItem(line);
                while (next < s.Length && char.IsWhiteSpace(s[next]))
                    next++;
                if (next == s.Length)
                    continue;
                charPos = next;
                if (s[next] == '"')
                {
                    int end = s.IndexOf('"', next + 1);
                    next = end < 0 ? s.Length : end + 1;
                    return Found(EDIFAutoParser.CTokenString, s.Substring(charPos, next - charPos));
                }
                if (EdifTypes.CSpecialSymbolChars.IndexOf(s[next]) >= 0)
                    return Found(EDIFAutoParser.CTokenResWord, s[next++].ToString());
                while (next < s.Length && !char.IsWhiteSpace(s[next]) && EdifTypes.CSpecialSymbolChars.IndexOf(s[next]) < 0)
                    next++;
                string word = s.Substring(charPos, next - charPos);
                return Found(word.All(char.IsDigit) ? EDIFAutoParser.CTokenInteger
                    : Array.FindIndex(Words, w => w.Equals(word, StringComparison.OrdinalIgnoreCase)) >= 0 ? EDIFAutoParser.CTokenResWord
                    : EDIFAutoParser.CTokenSymbol, word);
            }
            return Found(EDIFAutoParser.CTokenEOF, string.Empty);
        }

        private int Found(int kind, string found)
        {
            text = found;
            resWordId = kind == EDIFAutoParser.CTokenResWord ? Array.FindIndex(Words, w => w.Equals(found, StringComparison.OrdinalIgnoreCase)) : -1;
            return token = kind;
        }

        public string TokenString() => text;
        public int SortedResWordsCount() => Words.Length;
        public string SortedResWords(int argIndex) => Words.OrderBy(w => w, StringComparer.OrdinalIgnoreCase).ElementAt(argIndex);
        public int GetTokenCharPos() => charPos;
        public void SetTokenCharPos(int argValue) => next = argValue;
        public int GetLinePos() => line;
        public void SetLinePos(int argValue) => line = argValue;
        public int GetToken() => token;
        public int GetResWordID() => resWordId;
        public IStrings GetStrings() => lines;

        public void SetStrings(IStrings argValue)
        {
            lines = argValue;
            line = next = 0;
        }

        public void InitializeEDIFSyntax()
        {
        }
    }
}
