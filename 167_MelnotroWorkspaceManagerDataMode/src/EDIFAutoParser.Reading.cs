using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The reading half of the generated EDIF parser that the first commit's EdifParser overrides
    /// and calls; its tokens come from the tokenizer the base wraps.
    /// </summary>
    internal abstract partial class EDIFAutoParser
    {
        public abstract AutoEdifForm Read_Form();

        public abstract string Read_Identifier();

        public abstract int Read_IntegerToken();

        public abstract string Read_StringToken();

        public abstract AutoEdifUserData Read_UserData();

        /// <summary>
        /// A name reference: a plain identifier, or a "(name ...)" form whose first identifier is
        /// the name (the rest of the form is read and dropped).
        /// </summary>
        public virtual AutoEdifNameRef Read_NameRef()
        {
            var result = CreateNameRef();
            if (PeekReservedWord() == EDIFObject.KLParen)
            {
                ExpectReservedWord(EDIFObject.KLParen);
                Read_Identifier();
                result.FIdentifier = Read_Identifier();
                while (PeekReservedWord() != EDIFObject.KRParen)
                {
                    if (PeekReservedWord() == EDIFObject.KLParen)
                        Read_Form();
                    else
                        Read_Identifier();
                }
                ExpectReservedWord(EDIFObject.KRParen);
            }
            else
            {
                result.FIdentifier = Read_Identifier();
            }
            return result;
        }

        /// <summary>
        /// The constructs read into the object model: those the parser's subclasses and the EDIF
        /// reader read (libraries, cells, views with their interfaces and contents, ports,
        /// instances, nets with the ports they join, the references between them, names, renames,
        /// arrays and members, properties with their string values, designs) and user data. Any
        /// other form is skipped (Read_Form).
        /// </summary>
        private static readonly string[] ReadConstructs =
        {
            "Edif", "External", "Library", "Cell", "View", "ViewType", "Interface", "Contents", "Port", "Direction",
            "Instance", "Net", "Joined", "PortRef", "InstanceRef", "ViewRef", "CellRef", "LibraryRef",
            "Name", "Rename", "Array", "Member", "Property", "String", "Design", "UserData",
        };

        /// <summary>
        /// The whole file read into the EDIF object tree: its "(edif ...)" form.
        /// </summary>
        public virtual AutoEdifEdif Read_Edif()
        {
            return (AutoEdifEdif)Read_Construct(typeof(AutoEdifEdif));
        }

        /// <summary>
        /// A construct "(keyword ...)" read into a new object of the class named after its keyword
        /// (AutoEdif + keyword, made by the parser's Create method of it): each element up to its
        /// ")" goes to the first member that takes it, an element no member takes is skipped.
        /// </summary>
        private EDIFObject Read_Construct(Type type)
        {
            if (type == typeof(AutoEdifUserData))
                return Read_UserData();
            EDIFObject result = Create(type);
            ParserDepth++;
            ExpectReservedWord(EDIFObject.KLParen);
            ExpectReservedWord(KeywordId(type));
            while (PeekReservedWord() != EDIFObject.KRParen)
            {
                if (!Read_Element(result, type))
                    Skip();
            }
            ExpectReservedWord(EDIFObject.KRParen);
            ParserDepth--;
            return result;
        }

        /// <summary>
        /// The next element (a form or a token) read into the first member of the class that takes
        /// it: added to a list member, or set on a single member not yet set (an identifier, a
        /// string, an integer or a kind always). False when no member takes it.
        /// </summary>
        private bool Read_Element(EDIFObject target, Type type)
        {
            bool form = PeekReservedWord() == EDIFObject.KLParen;
            int kind = form ? PeekNextStructure() : PeekToken();
            foreach (PropertyInfo member in Members(type))
            {
                var list = member.GetValue(target) as IList;
                Type memberType = ElementType(member);
                if ((list != null || !memberType.IsSubclassOf(typeof(EDIFObject)) || member.GetValue(target) == null)
                    && Takes(memberType, member.Name, form, kind))
                {
                    object value = Read_Value(memberType, member.Name);
                    if (list != null)
                        list.Add(value);
                    else
                        member.SetValue(target, value);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether a member of the type takes the next element. A class named after a keyword
        /// takes a form of that keyword (of the constructs read); a class of no keyword (a name
        /// definition, a typed value, an array entry ...) holds one element: what one of its
        /// members takes.
        /// </summary>
        private bool Takes(Type type, string name, bool form, int kind)
        {
            if (type == typeof(string))
                return !form && (name == "FStringToken") == (kind == CTokenString);
            if (type == typeof(int))
                return !form && kind == CTokenInteger;
            if (type.IsEnum)
                return !form && kind != CTokenString && kind != CTokenInteger;
            if (type == typeof(AutoEdifNameRef))
                return form ? kind == EDIFObject.KName : kind != CTokenString;
            if (!type.IsSubclassOf(typeof(EDIFObject)))
                return false;
            if (KeywordId(type) >= 0)
                return form && kind == KeywordId(type) && ReadConstructs.Contains(EdifTypes.CReservedWords[kind]);
            return Members(type).Any(member => Takes(ElementType(member), member.Name, form, kind));
        }

        /// <summary>
        /// The next element read as a value of the member's type.
        /// </summary>
        private object Read_Value(Type type, string name)
        {
            if (type == typeof(string))
                return name == "FStringToken" ? Read_StringToken() : Read_Identifier();
            if (type == typeof(int))
                return Read_IntegerToken();
            if (type.IsEnum)
            {
                string word = Read_Identifier();
                return Enum.GetValues(type).Cast<object>().FirstOrDefault(value => value.ToString().EndsWith("_" + word, StringComparison.OrdinalIgnoreCase))
                    ?? throw new EdifTypes.EParserError("Syntax Error - Found \"" + word + "\"\rExpected " + type.Name);
            }
            if (type == typeof(AutoEdifNameRef))
                return Read_NameRef();
            if (KeywordId(type) >= 0)
                return Read_Construct(type);
            EDIFObject result = Create(type);
            Read_Element(result, type);
            return result;
        }

        /// <summary>
        /// An element no member takes: a form, an integer, a string or an identifier.
        /// </summary>
        private void Skip()
        {
            if (PeekReservedWord() == EDIFObject.KLParen)
                Read_Form();
            else if (PeekToken() == CTokenInteger)
                Read_IntegerToken();
            else if (PeekToken() == CTokenString)
                Read_StringToken();
            else
                Read_Identifier();
        }

        private int PeekToken()
        {
            PushState();
            NextValidToken();
            int result = Token;
            PopState();
            return result;
        }

        private EDIFObject Create(Type type)
        {
            return (EDIFObject)typeof(EDIFAutoParser).GetMethod("Create" + type.Name.Substring("AutoEdif".Length), Type.EmptyTypes).Invoke(this, null);
        }

        /// <summary>
        /// The reserved word a class is named after (AutoEdif + keyword), -1 for a class of no keyword.
        /// </summary>
        private static int KeywordId(Type type)
        {
            return Array.FindIndex(EdifTypes.CReservedWords, word => string.Equals("AutoEdif" + word, type.Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The members a construct's elements are read into: its single members (F...) and lists (List_...).
        /// </summary>
        private static PropertyInfo[] Members(Type type)
        {
            return type.GetProperties().Where(member => member.Name.StartsWith("F") || member.Name.StartsWith("List_")).ToArray();
        }

        private static Type ElementType(PropertyInfo member)
        {
            return member.PropertyType.IsGenericType ? member.PropertyType.GetGenericArguments()[0] : member.PropertyType;
        }
    }
}
