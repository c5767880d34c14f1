namespace Melnotro.Requirements.Contracts.ID
{
    /// <summary>
    /// Contains convenience methods to construct and convert strict IDs.
    /// </summary>
    public static class StrictIDFactory
    {
        /// <summary>
        /// Creates strict identifier of type <typeparamref name="T"/> with provided value.
        /// </summary>
        /// <typeparam name="T">Strict identifier type.</typeparam>
        /// <param name="value">String value.</param>
        /// <returns>Strict identifier with string value.</returns>
        private static T Create<T>(string value)
            where T: struct, IStrictID<string>
        {
            // strictId is a local of type T, not the interface, so the setter below changes this
            // value and not a boxed copy.
            T strictId = new();

            strictId.Value = value;

            return strictId;
        }

        private static T Create<T>(long value)
            where T: struct, IStrictID<long>
        {
            T strictId = new();

            strictId.Value = value;

            return strictId;
        }

        /// <summary>
        /// Produces a Value of string.Empty, not null; HasValue is false either way, but Equals
        /// treats empty and null IDs as different.
        /// </summary>
        public static T Empty<T>()
            where T : struct, IStrictID<string>
        {
            return Create<T>(string.Empty);
        }

        /// <summary>
        /// Returns strict identifier value of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">Strict identifier type.</typeparam>
        /// <param name="value">Source string value.</param>
        /// <returns>Returns strict identifier with string value.</returns>
        public static T ToStrictID<T>(this string value)
            where T: struct, IStrictID<string>
        {
            // No validation: a null string produces an ID whose Value is null.
            return Create<T>(value);
        }

        /// <summary>
        /// Returns strict identifier value of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">Strict identifier type.</typeparam>
        /// <param name="value">Source integer value.</param>
        /// <returns>Returns strict identifier with integer value.</returns>
        public static T ToStrictID<T>(this int value)
            where T: struct, IStrictID<long>
        {
            // Widening int to long never loses data, so this only routes to the long overload.
            return Create<T>((long) value);
        }

        /// <summary>
        /// Returns strict identifier value of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">Strict identifier type.</typeparam>
        /// <param name="value">Source integer value.</param>
        /// <returns>Returns strict identifier with integer value.</returns>
        public static T ToStrictID<T>(this long value)
            where T: struct, IStrictID<long>
        {
            return Create<T>(value);
        }
    }
}
