using System.Collections.Generic;

namespace DXP
{
    /// <summary>
    /// A set of characters (a token's delimiters): filled with Add, asked with Contains.
    /// </summary>
    public class TSysCharSet : HashSet<char>
    {
    }
}
