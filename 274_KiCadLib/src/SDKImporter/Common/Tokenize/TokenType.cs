/*
 * Token kinds for the tokenizer, with None as the zero default value.
 */
namespace SDKImporter.Common.Tokenize;

public enum TokenType
{
    None,
	Comment,
	Name,
	IntegerVal,
	FloatVal,
	StringLiteral,
	ArrayLiteral,
	Symbol,
	LineBreak,
	EOL,
	EOF,
};
