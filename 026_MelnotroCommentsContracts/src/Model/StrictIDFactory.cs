using System;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Factory to produce StrictID structures.
    /// </summary>
    public static class StrictIDFactory
    {
        /// <summary>
        /// Produce an empty StrictID
        /// </summary>
        public static T Empty<T>() where T : struct, IStrictID<string>
        {
            // Sets string.Empty rather than leaving null; HasValue is false either way.
            var item = new T
            {
                Value = string.Empty
            };

            return item;
        }

        /// <summary>
        /// Produce a StrictID given a token
        /// </summary>
        public static T Create<T>(string value) where T : struct, IStrictID<string>
        {
            // The value is stored as given, so a null token stays null.
            var item = new T { Value = value };

            return item;
        }

        /// <summary>
        /// Converts a string to a StrictID
        /// </summary>
        public static T ToStrictID<T>(this string value) where T : struct, IStrictID<string>
        {
            return Create<T>(value);
        }

        /// <summary>
        /// Converts a Guid to a StrictID
        /// </summary>
        public static T ToStrictID<T>(this Guid value) where T : struct, IStrictID<string>
        {
            // Guid.ToString() gives the hyphenated lowercase form, so the ID text carries dashes.
            return Create<T>(value.ToString());
        }
    }
}
