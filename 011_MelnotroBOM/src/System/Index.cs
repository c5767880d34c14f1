namespace System
{
    /// <summary>
    /// Lets the compiler index from the end (text[^1]) on net48, which lacks this type.
    /// </summary>
    internal readonly struct Index
    {
        private readonly int value;

        public Index(int value, bool fromEnd = false)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException(nameof(value));
            this.value = fromEnd ? ~value : value;
        }

        public int Value => value < 0 ? ~value : value;

        public bool IsFromEnd => value < 0;

        public int GetOffset(int length) => IsFromEnd ? length - Value : Value;

        public static implicit operator Index(int value) => new Index(value);
    }
}
