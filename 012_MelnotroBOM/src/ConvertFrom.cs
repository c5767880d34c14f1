using System;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Melnotro.BOM
{
    /// <summary>
    /// Utility type converter based on compiled expressions.
    /// </summary>
    public static class ConvertFrom<TInput>
    {
        #region Constructor

        /// <summary>
        /// Type constructor.
        /// </summary>
        static ConvertFrom()
        {
            // Enum inputs get casts to each possible underlying type plus a name-based string
            // converter. Other inputs get System.Convert-based converters to the built-in types.
            if (typeof(TInput).IsEnum)
            {
                // Registers factories only. Nothing is compiled until a converter is first used.
                ConvertFrom<TInput>.AddEnumTypeConverters();
            }
            else
            {
                ConvertFrom<TInput>.AddBuiltinTypeConverters();
            }

            // Runs for every input type, so conversion to object is always available.
            ConvertFrom<TInput>.AddConverterToObject();
        }

        #endregion

        #region Dynamic conversions

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="bool"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="bool"/> result.</returns>
        public static bool ToBoolean(TInput value)
        {
            return ConvertFrom<TInput>.ToType<bool>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="byte"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="byte"/> result.</returns>
        public static byte ToByte(TInput value)
        {
            return ConvertFrom<TInput>.ToType<byte>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="char"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="char"/> result.</returns>
        public static char ToChar(TInput value)
        {
            return ConvertFrom<TInput>.ToType<char>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="DateTime"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="DateTime"/> result.</returns>
        public static DateTime ToDateTime(TInput value)
        {
            return ConvertFrom<TInput>.ToType<DateTime>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="decimal"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="decimal"/> result.</returns>
        public static decimal ToDecimal(TInput value)
        {
            return ConvertFrom<TInput>.ToType<decimal>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="double"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="double"/> result.</returns>
        public static double ToDouble(TInput value)
        {
            return ConvertFrom<TInput>.ToType<double>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="Int16"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="Int16"/> result.</returns>
        public static short ToInt16(TInput value)
        {
            return ConvertFrom<TInput>.ToType<short>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="int"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="int"/> result.</returns>
        public static int ToInt32(TInput value)
        {
            return ConvertFrom<TInput>.ToType<int>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="long"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="long"/> result.</returns>
        public static long ToInt64(TInput value)
        {
            return ConvertFrom<TInput>.ToType<long>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="sbyte"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="sbyte"/> result.</returns>
        public static sbyte ToSByte(TInput value)
        {
            return ConvertFrom<TInput>.ToType<sbyte>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="float"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="float"/> result.</returns>
        public static float ToSingle(TInput value)
        {
            return ConvertFrom<TInput>.ToType<float>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="string"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="string"/> result.</returns>
        public static string ToString(TInput value)
        {
            return ConvertFrom<TInput>.ToType<string>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="ushort"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="ushort"/> result.</returns>
        public static ushort ToUInt16(TInput value)
        {
            return ConvertFrom<TInput>.ToType<ushort>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="uint"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="uint"/> result.</returns>
        public static uint ToUInt32(TInput value)
        {
            return ConvertFrom<TInput>.ToType<uint>(value);
        }

        /// <summary>
        /// Converts an <typeparamref name="TInput"/> type instance to a <see cref="ulong"/> instance.
        /// Shortcut for <see cref="ToType{TOutput}(TInput)"/>
        /// </summary>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns><see cref="ulong"/> result.</returns>
        public static ulong ToUInt64(TInput value)
        {
            return ConvertFrom<TInput>.ToType<ulong>(value);
        }

        /// <summary>
        /// Converts a <typeparamref name="TInput"/> type instance to a instance of <typeparamref name="TOutput"/> type.
        /// </summary>
        /// <typeparam name="TOutput">Typename of output value to be converted to.</typeparam>
        /// <param name="value">Type instance to be converted.</param>
        /// <returns></returns>
        /// <exception cref="Exception">Cannot convert <typeparamref name="TInput"/> instance to <typeparamref name="TOutput"/>.</exception>
        public static TOutput ToType<TOutput>(TInput value)
        {
            // Enum targets have no converter registered ahead of time because the enum type is
            // only known here. The first request registers one, and later calls reuse the cached
            // converter.
            if (!ConvertFrom<TInput>.ConverterCache<TOutput>.ConverterExists && typeof(TOutput).IsEnum)
            {
                ConvertFrom<TInput>.AddConvertersToEnum<TOutput>();
            }
            // Throws when no converter was registered for this pair of types, for example a
            // non-enum custom target type.
            return ConvertFrom<TInput>.ConverterCache<TOutput>.Convert(value);
        }

        /// <summary>
        /// Converts a <typeparamref name="TInput"/> type instance to a instance of <typeparamref name="TOutput"/> type.
        /// </summary>
        /// <typeparam name="TOutput">Typename of output value to be converted to.</typeparam>
        /// <param name="value">Type instance to be converted.</param>
        /// <param name="defaultValue">Default value in case of failed conversion.</param>
        /// <returns></returns>
        public static TOutput ToType<TOutput>(TInput value, TOutput defaultValue)
        {
            TOutput convertedValue;
            // Any failure, including a missing converter, yields defaultValue instead of an
            // exception.
            return ConvertFrom<TInput>.TryToType<TOutput>(value, out convertedValue) ? convertedValue : defaultValue;
        }

        /// <summary>
        /// Tries converting a <typeparamref name="TInput"/> type instance to a instance of <typeparamref name="TOutput"/> type.
        /// </summary>
        /// <typeparam name="TOutput">Typename of output value to be converted to.</typeparam>
        /// <param name="value">Type instance to be converted.</param>
        /// <param name="outputValue">Converted value. Default for <typeparamref name="TOutput"/> if conversion failed.</param>
        /// <returns>true if conversion succeeded, otherwise false.</returns>
        public static bool TryToType<TOutput>(TInput value, out TOutput outputValue)
        {
            // Catches every exception, so format, overflow and missing-converter errors all look
            // the same to the caller.
            try
            {
                outputValue = ConvertFrom<TInput>.ToType<TOutput>(value);
                return true;
            }
            catch
            {
                // Zero, null or the first enum value, depending on TOutput.
                outputValue = default(TOutput);
                return false;
            }
        }

        #endregion

        #region Converter addition

        /// <summary>
        /// Adds converters from <typeparamref name="TInput"/> instance to all builtin types.
        /// </summary>
        private static void AddBuiltinTypeConverters()
        {
            // The order does not matter. Each call fills its own ConverterCache<TOutput> slot.
            ConvertFrom<TInput>.AddConverterTo<bool>();
            ConvertFrom<TInput>.AddConverterTo<byte>();
            ConvertFrom<TInput>.AddConverterTo<char>();
            ConvertFrom<TInput>.AddConverterTo<DateTime>();
            ConvertFrom<TInput>.AddConverterTo<decimal>();
            ConvertFrom<TInput>.AddConverterTo<double>();
            ConvertFrom<TInput>.AddConverterTo<short>();
            ConvertFrom<TInput>.AddConverterTo<int>();
            ConvertFrom<TInput>.AddConverterTo<long>();
            ConvertFrom<TInput>.AddConverterTo<sbyte>();
            ConvertFrom<TInput>.AddConverterTo<float>();
            ConvertFrom<TInput>.AddConverterTo<string>();
            ConvertFrom<TInput>.AddConverterTo<ushort>();
            ConvertFrom<TInput>.AddConverterTo<uint>();
            ConvertFrom<TInput>.AddConverterTo<ulong>();
        }

        /// <summary>
        /// Adds converters from enumeration type to all enumeration underlying types.
        /// </summary>
        private static void AddEnumTypeConverters()
        {
            // Covers every allowed enum underlying type, so any enum can be cast to any of them. A
            // narrowing cast is allowed, for example a long-backed value cast to byte.
            ConvertFrom<TInput>.AddConverterEnumTo<byte>();
            ConvertFrom<TInput>.AddConverterEnumTo<sbyte>();
            ConvertFrom<TInput>.AddConverterEnumTo<short>();
            ConvertFrom<TInput>.AddConverterEnumTo<ushort>();
            ConvertFrom<TInput>.AddConverterEnumTo<int>();
            ConvertFrom<TInput>.AddConverterEnumTo<uint>();
            ConvertFrom<TInput>.AddConverterEnumTo<long>();
            ConvertFrom<TInput>.AddConverterEnumTo<ulong>();
            // Replaces nothing in the built-in set, because enums never call
            // AddBuiltinTypeConverters.
            ConvertFrom<TInput>.AddConverterEnumToString();
        }

        /// <summary>
        /// Adds custom conversion from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/> enumeration.
        /// </summary>
        /// <typeparam name="TOutput">Enumeration output type.</typeparam>
        private static void AddConvertersToEnum<TOutput>()
        {
            // Strings are matched by member name, or by EnumMember value on data-contract enums.
            // Every other input type is cast to the enum.
            if (typeof(TInput) == typeof(string))
            {
                ConvertFrom<TInput>.AddConverterStringToEnum<TOutput>();
            }
            else
            {
                ConvertFrom<TInput>.AddConverterToEnum<TOutput>();
            }
        }

        /// <summary>
        /// Adds built-in converter from <typeparamref name="TInput"/> instance to all builtin types.
        /// </summary>
        /// <typeparam name="TOutput">Output builtin type.</typeparam>
        private static void AddConverterTo<TOutput>()
        {
            // ConvertTo throws immediately, during the static constructor, if TOutput has no
            // System.Convert method name.
            ConvertFrom<TInput>.AddConverterFactory<TOutput>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.ConvertTo<TOutput>());
        }

        /// <summary>
        /// Adds converter from <typeparamref name="TInput"/> instance to <see cref="object"/> type.
        /// </summary>
        private static void AddConverterToObject()
        {
            ConvertFrom<TInput>.AddConverterFactory<object>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.ToObject());
        }

        /// <summary>
        /// Adds converter from <typeparamref name="TInput"/> instance to <typeparamref name="TOutput"/> type.
        /// </summary>
        /// <typeparam name="TOutput">Enumeration output type.</typeparam>
        private static void AddConverterToEnum<TOutput>()
        {
            // A plain cast keeps out-of-range numbers as undefined enum values rather than
            // rejecting them.
            ConvertFrom<TInput>.AddConverterFactory<TOutput>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.CastTo<TOutput>());
        }

        /// <summary>
        /// Adds converter from enumeration type <typeparamref name="TInput"/> to enumeration underlying type <typeparamref name="TOutput"/>.
        /// </summary>
        /// <typeparam name="TOutput">Enumeration underyling output type.</typeparam>
        private static void AddConverterEnumTo<TOutput>()
        {
            ConvertFrom<TInput>.AddConverterFactory<TOutput>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.CastTo<TOutput>());
        }

        /// <summary>
        /// Adds converter from <see cref="string"/> instance to <typeparamref name="TOutput"/> enumeration.
        /// </summary>
        /// <typeparam name="TOutput">Enumeration type output.</typeparam>
        private static void AddConverterStringToEnum<TOutput>()
        {
            ConvertFrom<TInput>.AddConverterFactory<TOutput>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.StringToEnum<TOutput>());
        }

        /// <summary>
        /// Adds converter from <typeparamref name="TInput"/> enumeration to <see cref="string"/> instance.
        /// </summary>
        private static void AddConverterEnumToString()
        {
            ConvertFrom<TInput>.AddConverterFactory<string>(
                converterFactory: ConvertFrom<TInput>.ConverterFactory.EnumToString());
        }

        /// <summary>
        /// Adds converter factory to cache.
        /// </summary>
        /// <typeparam name="TOutput">Type of output value to be converted to.</typeparam>
        /// <param name="converterFactory">A factory function that creates a converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.</param>
        private static void AddConverterFactory<TOutput>(Func<Converter<TInput, TOutput>> converterFactory)
        {
            // Replaces any earlier factory for the same pair, which discards a converter that was
            // already built.
            ConvertFrom<TInput>.ConverterCache<TOutput>.SetConverterFactory(converterFactory);
        }

        #endregion

        #region Helper classes and methods

        /// <summary>
        /// A generic cache of conversions.
        /// </summary>
        /// <typeparam name="TOutput">Type of conversion output.</typeparam>
        private static class ConverterCache<TOutput>
        {
            /// <summary>
            /// Lazily created converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.
            /// </summary>
            private static Lazy<Converter<TInput, TOutput>> converter;

            /// <summary>
            /// Indicates whether there is converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.
            /// </summary>          
            public static bool ConverterExists
            {
                // True once a factory is set, even if that factory has not run yet or would fail.
                get { return ConvertFrom<TInput>.ConverterCache<TOutput>.converter != null; }
            }

            /// <summary>
            /// Sets a factory function for instantiating a Converter of <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.
            /// </summary>
            /// <param name="converterFactory">A delegate function that should return a converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/> upon its execution.</param>
            public static void SetConverterFactory(Func<Converter<TInput, TOutput>> converterFactory)
            {
                // Lazy defers compiling the expression until the first conversion. It uses the
                // default thread-safe mode, so the factory runs at most once per successful build.
                ConvertFrom<TInput>.ConverterCache<TOutput>.converter = new Lazy<Converter<TInput, TOutput>>(converterFactory);
            }

            /// <summary>
            /// Converts an <typeparamref name="TInput"/> instance to a <typeparamref name="TOutput"/> type instance.
            /// </summary>
            /// <param name="value">Value to be converted.</param>
            /// <returns>Converted <typeparamref name="TOutput"/> instance.</returns>
            /// <exception cref="Exception">Thrown if a converter does not exist or the conversion did not succeed.</exception>
            public static TOutput Convert(TInput value)
            {
                if (!ConvertFrom<TInput>.ConverterCache<TOutput>.ConverterExists)
                {
                    // Raised per call, so callers of TryToType see it as an ordinary failed
                    // conversion.
                    throw new Exception(string.Format("Type converter is not defined: {0} => {1}.", typeof(TInput), typeof(TOutput)));
                }
                // If the factory itself threw, Lazy caches that exception and rethrows it on every
                // later call.
                return ConvertFrom<TInput>.ConverterCache<TOutput>.converter.Value(value);
            }
        }

        /// <summary>
        /// A static class which provides converter function.
        /// </summary>
        private static class ConverterFactory
        {
            /// <summary>
            /// A static conversion dictionary storing all built-in system methods.
            /// </summary>
            private static Dictionary<Type, string> convertMethods = new Dictionary<Type, string>
            {
                {typeof(bool), "ToBoolean"},
                {typeof(byte), "ToByte"},
                {typeof(char), "ToChar"},
                {typeof(DateTime), "ToDateTime"},
                {typeof(decimal), "ToDecimal"},
                {typeof(double), "ToDouble"},
                {typeof(short), "ToInt16"},
                {typeof(int), "ToInt32"},
                {typeof(long), "ToInt64"},
                {typeof(sbyte), "ToSByte"},
                {typeof(float), "ToSingle"},
                {typeof(string), "ToString"},
                {typeof(ushort), "ToUInt16"},
                {typeof(uint), "ToUInt32"},
                {typeof(ulong), "ToUInt64"}
            };

            /// <summary>
            /// Returns the function for creating a converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.
            /// </summary>
            /// <typeparam name="TOutput">Output type of converter function.</typeparam>
            /// <exception cref="Exception">Thrown if conversion type was not found.</exception>
            /// <returns>Converter factory.</returns>
            public static Func<Converter<TInput, TOutput>> ConvertTo<TOutput>()
            {
                // Identity conversion skips System.Convert entirely, for example string to string
                // or int to int.
                if (typeof(TInput) == typeof(TOutput))
                {
                    return ConvertFrom<TInput>.ConverterFactory.Assign<TOutput>();
                }
                string convertMethodName;
                // Only the types listed in convertMethods can be produced this way.
                if (!ConvertFrom<TInput>.ConverterFactory.convertMethods.TryGetValue(typeof(TOutput), out convertMethodName))
                {
                    // Thrown while the converter set is being registered, not at conversion time.
                    throw new Exception(string.Format("Method not found for conversion: {0} => {1}.", typeof(TInput), typeof(TOutput)));
                }
                return ConvertFrom<TInput>.ConverterFactory.ConvertTo<TOutput>(convertMethodName);
            }

            /// <summary>
            /// Returns the function for creating a converter from <typeparamref name="TInput"/> to <typeparamref name="TOutput"/>.
            /// </summary>
            /// <typeparam name="TOutput">Output type of converter function.</typeparam>
            /// <param name="convertMethodName"><see cref="System.Convert"/> class method name responsible for the conversion.</param>
            /// <returns>Converter factory.</returns>
            public static Func<Converter<TInput, TOutput>> ConvertTo<TOutput>(string convertMethodName)
            {
                return () =>
                {
                    // The whole expression is built inside the factory, so reflection work happens
                    // once per type pair on first use.
                    ParameterExpression parameter = Expression.Parameter(typeof(TInput));

                    // Stays the raw parameter unless a string input needs pre-processing.
                    Expression parameterPart = parameter;
                    Expression conversionExpression;

                    // Find overload of System.Convert class, with provided convert method name
                    MethodInfo convertMethod = TypeHelper.GetMethodExt(typeof(System.Convert), convertMethodName, new[] { typeof(TInput), typeof(IFormatProvider) });

                    // Convert method with overload was found
                    if (convertMethod != null)
                    {
                        // Only string inputs are rewritten before parsing. Other inputs go
                        // straight to the IFormatProvider overload.
                        if (typeof(TInput) == typeof(string))
                        {
                            // Call the extended String.To... converters, that fix locale-specific inputs (like ',' or 'NAN')
                            parameterPart = Expression.Call(typeof(ConvertFrom<TInput>.ConverterFactory).GetMethod("StringToInvariantForType", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(TOutput)), parameter);
                        }
                        // The invariant culture makes results independent of the machine's locale,
                        // for example "1.5" always parses as one and a half.
                        conversionExpression = Expression.Call(convertMethod, parameterPart, Expression.Constant(CultureInfo.InvariantCulture));
                    }
                    // Convert method with overload was not found
                    else
                    {
                        // This fallback is for types that have no IFormatProvider overload. The
                        // result is null if no single-argument overload exists either.
                        convertMethod = typeof(System.Convert).GetMethod(convertMethodName, new[] { typeof(TInput) });
                        conversionExpression = Expression.Call(convertMethod, parameterPart);
                    }

                    // Return to the lambda function - the conversion expression is the return type.
                    var converter = Expression.Lambda<Converter<TInput, TOutput>>(conversionExpression, parameter);
                    // Compiled delegates avoid reflection and boxing on every later call.
                    return converter.Compile();
                };
            }

            /// <summary>
            /// Static generic conversion <see cref="String"/> to <typeparamref name="T"/> type.
            /// </summary>
            /// <typeparam name="T">Type of output conversion.</typeparam>
            /// <param name="value">Input conversion value.</param>
            /// <returns></returns>
            private static string StringToInvariantForType<T>(string value)
            {
                // Only double and int inputs are rewritten. Every other target receives the string
                // unchanged.
                if (typeof(T) == typeof(double))
                {
                    // "3,14" becomes "3.14", and "NAN" becomes "NaN" so that double parsing
                    // accepts it. The replacement is case-sensitive, so "nan" is left as it is.
                    return value.Replace(',', '.').Replace("NAN", "NaN");
                }
                else if (typeof(T) == typeof(int))
                {
                    // Commas are treated as thousands separators, so "1,234" becomes "1234". A
                    // null value throws here, before System.Convert sees it.
                    return value.Replace(",", "");
                }
                else
                {
                    return value;
                }
            }

            /// <summary>
            /// Returns converter factory, which simply assigns input value to a variable of <typeparamref name="TOutput"/> type.
            /// </summary>
            /// <typeparam name="TOutput">Output type of converter function.</typeparam>
            /// <returns>Converter factory.</returns>
            /// <remarks>https://en.wikipedia.org/wiki/Assignment_(computer_science)</remarks>
            public static Func<Converter<TInput, TOutput>> Assign<TOutput>()
            {
                return () =>
                {
                    ParameterExpression parameter = Expression.Parameter(typeof(TInput));
                    // The lambda returns its own parameter, which is only valid when TInput and
                    // TOutput are the same type.
                    var converter = Expression.Lambda<Converter<TInput, TOutput>>(parameter, parameter);
                    return converter.Compile();
                };
            }

            /// <summary>
            /// Returns converter factory, which converts input value to a variable of <typeparamref name="TOutput"/> type, using C# type cast (Widening or Narrowing conversions).
            /// </summary>
            /// <typeparam name="TOutput">Output type of converter function.</typeparam>
            /// <returns>Converter factory.</returns>
            /// <remarks>https://msdn.microsoft.com/en-us/library/ms173105.aspx</remarks>
            public static Func<Converter<TInput, TOutput>> CastTo<TOutput>()
            {
                return () =>
                {
                    ParameterExpression parameter = Expression.Parameter(typeof(TInput));
                    // Expression.Convert uses unchecked conversion semantics, so narrowing wraps
                    // instead of throwing. For example, 300 cast to byte gives 44.
                    var converter = Expression.Lambda<Converter<TInput, TOutput>>(Expression.Convert(parameter, typeof(TOutput)), parameter);
                    return converter.Compile();
                };
            }

            /// <summary>
            /// Returns converter factory, which converts input value to an <see cref="object"/> type.
            /// </summary>
            /// <returns>Converter factory.</returns>
            public static Func<Converter<TInput, object>> ToObject()
            {
                return () =>
                {
                    // For value types this boxes the input. A null reference stays null.
                    return new Converter<TInput, object>(value => (object)value);
                };
            }

            /// <summary>
            /// Returns converter factory, which converts input <see cref="string"/> value to a <typeparamref name="TOutput"/> enumeration type.
            /// </summary>
            /// <typeparam name="TOutput">Output type of conversion function.</typeparam>
            public static Func<Converter<TInput, TOutput>> StringToEnum<TOutput>()
            {
                return () =>
                {
                    ParameterExpression parameter = Expression.Parameter(typeof(TInput));
                    // Delegates to the private StringToEnum<T>, found by name. Renaming that
                    // method breaks this lookup at run time.
                    var converter = Expression.Lambda<Converter<TInput, TOutput>>(Expression.Call(typeof(ConvertFrom<TInput>.ConverterFactory).GetMethod("StringToEnum", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(TOutput)), parameter), parameter);
                    return converter.Compile();
                };
            }

            /// <summary>
            /// Returns converter factory, which converts enumeration to <see cref="string"/> type.
            /// </summary>
            public static Func<Converter<TInput, string>> EnumToString()
            {
                return () =>
                {
                    Type enumType = typeof(TInput);
                    ParameterExpression parameter = Expression.Parameter(enumType);
                    // Delegates to the private EnumToString<T>, found by name. Renaming that
                    // method breaks this lookup at run time.
                    var converter = Expression.Lambda<Converter<TInput, string>>(Expression.Call(typeof(ConvertFrom<TInput>.ConverterFactory).GetMethod("EnumToString", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(enumType), parameter), parameter);
                    return converter.Compile();
                };
            }

            /// <summary>
            /// Static generic conversion method from <see cref="string"/> to <typeparamref name="T"/> enumeration.
            /// </summary>
            /// <typeparam name="T">Output conversion enumeration type.</typeparam>
            /// <param name="value">Input value to convert.</param>
            /// <returns>Converted value.</returns>
            private static T StringToEnum<T>(string value) where T : struct
            {
                Type enumType = typeof(T);

                // Guards direct reflective calls. The struct constraint alone also admits non-enum
                // value types.
                if (!enumType.IsEnum)
                {
                    throw new Exception(string.Format("Type {0} is not enumeration type.", enumType));
                }

                // Check if the enum is a data contract
                var dataContractAttribute = ((DataContractAttribute[])enumType.GetCustomAttributes(typeof(DataContractAttribute), inherit: true)).FirstOrDefault();
                // Data-contract enums match only by EnumMember value, or by field name when the
                // attribute is missing. Numeric strings are not accepted on this path.
                if (dataContractAttribute != null)
                {
                    foreach (string name in Enum.GetNames(enumType))
                    {
                        EnumMemberAttribute enumMemberAttribute = ((EnumMemberAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(EnumMemberAttribute), inherit: true)).FirstOrDefault();
                        string enumMemberName = (enumMemberAttribute != null) ? (enumMemberAttribute.Value ?? name) : name;
                        // The match ignores case, and the first matching member wins.
                        if (enumMemberName.Equals(value, StringComparison.OrdinalIgnoreCase))
                        {
                            return (T)Enum.Parse(enumType, name);
                        }
                    }
                }
                else
                {
                    T result;
                    // This path also accepts numeric strings such as "2" and comma-separated flag
                    // lists, even when the numbers are not defined members.
                    if (Enum.TryParse<T>(value, ignoreCase: true, out result))
                    {
                        return result;
                    }
                }
                // Reached when nothing matched, including an empty string.
                throw new Exception(string.Format("Cannot convert \"{0}\" string value to {1}.", value, enumType));
            }

            /// <summary>
            /// Static generic conversion method from <typeparamref name="T"/> enumeration to <see cref="string"/>.
            /// </summary>
            /// <typeparam name="T">Input conversion enumeration type.</typeparam>
            /// <param name="value">Input value to convert.</param>
            /// <returns>Converted value.</returns>
            private static string EnumToString<T>(T value) where T : struct
            {
                Type enumType = typeof(T);

                if (!enumType.IsEnum)
                {
                    throw new Exception(string.Format("Type {0} is not enumeration type.", enumType));
                }

                // Returns null for a value with no defined member, for example a combined flags
                // value.
                string enumMemberName = Enum.GetName(enumType, value);

                var dataContractAttribute = ((DataContractAttribute[])enumType.GetCustomAttributes(typeof(DataContractAttribute), inherit: true)).FirstOrDefault();
                // The EnumMember value is used only when the enum type is marked as a data
                // contract. This mirrors StringToEnum so that round trips match.
                if (dataContractAttribute != null && enumMemberName != null)
                {
                    EnumMemberAttribute enumMemberAttribute = ((EnumMemberAttribute[])enumType.GetField(enumMemberName).GetCustomAttributes(typeof(EnumMemberAttribute), inherit: true)).FirstOrDefault();
                    if (enumMemberAttribute != null && enumMemberAttribute.Value != null)
                    {
                        enumMemberName = enumMemberAttribute.Value;
                    }
                }

                return enumMemberName;
            }
        }

        #endregion
    }
}
