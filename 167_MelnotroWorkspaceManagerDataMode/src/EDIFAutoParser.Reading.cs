using System;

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
            var result = new AutoEdifNameRef(this);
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
        /// The whole file read into the EDIF object tree. The generated reader of each EDIF
        /// construct is not in the tree: not written yet (see the README's paragraph of part 167).
        /// </summary>
        public virtual AutoEdifEdif Read_Edif()
        {
            throw new NotImplementedException("The EDIF construct readers are not written yet.");
        }
    }
}
