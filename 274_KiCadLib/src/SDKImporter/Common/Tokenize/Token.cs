namespace SDKImporter.Common.Tokenize;

/// <summary>
/// A single parsed word; Value keeps the raw text, including quotes, while the typed fields hold
/// parsed numbers.
/// </summary>
public class Token
{
  public int IntValue { get; set; }
  public double RealValue { get; set; }

  public TokenType Type { get; set; }

  public string Value { get; set; }

  public Token()
  {
    Type = TokenType.None;
    Value = string.Empty;
    IntValue = 0;
  }

  /// <summary>
  /// Gets the value contained within this token if it is an integer or float type.
  /// </summary>
  /// <returns>Value as double.</returns>
  public double GetValueAsDouble()
  {
    // Non-numeric tokens give 0, which cannot be told apart from a literal zero.
    return Type switch
    {
      TokenType.FloatVal => RealValue,
      TokenType.IntegerVal => IntValue,
      _ => 0,
    };
  }


  /// <summary>
  /// Gets the value contained within this token if it is an integer or float type.
  /// </summary>
  /// <returns>Value as float.</returns>
  public float GetValueAsFloat()
  {
    return Type switch
    {
      TokenType.FloatVal => (float)RealValue,
      TokenType.IntegerVal => IntValue,
      _ => 0,
    };
  }

  /// <summary>
  /// Gets the value contained within this token if it is an integer or float type.
  /// </summary>
  /// <returns>Value as int.</returns>
  public int GetValueAsInt()
  {
    // Float values are truncated toward zero, e.g. 2.9 gives 2 and -2.9 gives -2.
    return Type switch
    {
      TokenType.FloatVal => (int)RealValue,
      TokenType.IntegerVal => IntValue,
      _ => 0,
    };
  }
}
