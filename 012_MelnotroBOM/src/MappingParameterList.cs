using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM
{
    /// <summary>
    /// This class implements a parameter list with certain parameters mapped to BomManager properties or other custom mappings.
    /// </summary>
    public sealed partial class MappingParameterList: IParameterList
    {
        /// <summary>
        /// Holds every parameter that is not mapped. A mapping hides a custom entry with the same
        /// name.
        /// </summary>
        private readonly IParameterList customParameters;
        /// <summary>
        /// Names ignore case, so "Qty" and "QTY" are one mapping, and a mapping also hides a custom
        /// "qty".
        /// </summary>
        private readonly Dictionary<string, IParameterMapping> parameterMappings = new Dictionary<string, IParameterMapping>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Creates an instance of MappingParameterList with custom parameters, those are all parameters except mapped in <see cref="AddMapping"/>.
        /// </summary>
        /// <param name="customParameters">Custom parameters.</param>
        public MappingParameterList(IParameterList customParameters)
        {
            this.customParameters = customParameters;
        }

        /// <summary>
        /// Creates a mapping from parameter with <paramref name="name"/> to another parameter or property defined by <paramref name="mapping"/>.
        /// </summary>
        /// <param name="name">Mapped parameter's name</param>
        /// <param name="mapping">Target parameter or property to map.</param>
        public void AddMapping(string name, IParameterMapping mapping)
        {
            // Adding an existing name replaces its mapping without error.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Parameter name cannot by empty.");
            }

            parameterMappings[name] = mapping;
        }

        /// <summary>
        /// Gets mapped parameters and then other custom parameters.
        /// </summary>
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Mapped values are read and converted on every enumeration, in dictionary order. They
            // come before custom parameters.
            foreach (var mapping in parameterMappings)
            {
                yield return new KeyValuePair<string, string>(mapping.Key, mapping.Value.GetValue<string>());
            }

            // Custom entries that share a mapped name are skipped, so each name appears once.
            foreach (var custom in customParameters.Where(p => !parameterMappings.ContainsKey(p.Key)))
            {
                yield return custom;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        ///<summary>
        /// Set this indexer with a non-null value to assign or modify a parameter; set it with a null value to clear a parameter. This property is never null.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///
        ///<returns>
        /// Parameter value or empty string if undefined.
        ///</returns>
        public string this[string name]
        {
            get { return Get(name); }
            set { Set(name, value); }
        }

        /// <summary>
        /// Gets all parameter names.
        /// </summary>
        public IEnumerable<string> Names
        {
            // The case-insensitive Union yields each name once, even when a mapping hides a custom
            // entry.
            get { return parameterMappings.Keys.Union(customParameters.Names, StringComparer.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Gets count of parameters in list.
        /// </summary>
        public int Count
        {
            // Enumerates the whole list, which reads every mapped value.
            get { return Enumerable.Count(this); }
        }

        ///<summary>
        /// Gets value that indicates that list contains specified name.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///
        ///<returns>
        /// true if list contains name; otherwise false.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool Contains(string name)
        {
            // Dictionary.ContainsKey throws ArgumentNullException for a null name.
            return parameterMappings.ContainsKey(name) || customParameters.Contains(name);
        }

        ///<summary>
        /// Tries to retrieve the value of the specified parameter.
        ///</summary>
        ///
        ///<returns>
        /// true if the list contains an element with the specified key; otherwise, false.
        ///</returns>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">When this method returns, contains the value of specified key, if the key is found; otherwise empty string.</param>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool TryGet(string name, out string value)
        {
            return TryGet<string>(name, out value);
        }

        ///<summary>
        /// Tries to retrieve the value of the specified parameter.
        ///</summary>
        ///
        ///<returns>
        /// true if the list contains an element with the specified key; otherwise, false.
        ///</returns>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">When this method returns, contains a converted value of specified key, if the key is found; otherwise 'default(T)'.</param>
        ///<typeparam name="T">Value type, which will be converted from original string type.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        ///<exception cref="InvalidCastException">Value cannot be converted to <typeparamref name="T"/>.</exception>
        public bool TryGet<T>(string name, out T value)
        {
            IParameterMapping mapping;
            // A mapped name always returns true. Conversion errors propagate instead of returning
            // false.
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                value = mapping.GetValue<T>();
                return true;
            }

            return customParameters.TryGet(name, out value);
        }

        ///<summary>
        /// Tries to retrieve the value of the specified parameter.
        ///</summary>
        ///
        ///<returns>
        /// true if the list contains an element with the specified key; otherwise, false.
        ///</returns>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">When this method returns, contains a converted value of specified key, if the key is found; otherwise 'default(Nullable{T})'.</param>
        ///<typeparam name="T">Value type, which will be converted from original string type.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        ///<exception cref="InvalidCastException">Value cannot be converted to <typeparamref name="T"/>.</exception>
        public bool TryGet<T>(string name, out T? value) where T : struct
        {
            IParameterMapping mapping;
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                // The mapped value converts to T and never comes back as null.
                value = mapping.GetValue<T>();
                return true;
            }

            return customParameters.TryGet(name, out value);
        }

        ///<summary>
        /// Gets the parameter with the specified name or default value if it cannot be found.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="defaultValue">Value that will be returned if any parameter not found.</param>
        ///
        ///<returns>
        /// The value of the specified parameter or default value if the operation failed.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        ///<exception cref="InvalidCastException">Value cannot be converted to <typeparamref name="string"/>.</exception>
        public string Get(string name, string defaultValue = "")
        {
            return Get<string>(name, defaultValue);
        }

        ///<summary>
        /// Gets the parameter with the specified name or default value if it cannot be found.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="defaultValue">Value that will be returned if any parameter not found.</param>
        ///
        ///<returns>
        /// The value of the specified parameter or default value if the operation failed.
        ///</returns>
        ///
        ///<typeparam name="T">Desired type of parameter value.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        ///<exception cref="InvalidCastException">Value cannot be converted to <typeparamref name="T"/>.</exception>
        public T Get<T>(string name, T defaultValue)
        {
            IParameterMapping mapping;
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                // For mapped names defaultValue is ignored.
                return mapping.GetValue<T>();
            }
            return customParameters.Get(name, defaultValue);
        }

        ///<summary>
        /// Gets the parameter with the specified name or default value if it cannot be found.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="defaultValue">Value that will be returned if any parameter not found.</param>
        ///
        ///<returns>
        /// The value of the specified parameter or default value if the operation failed.
        ///</returns>
        ///
        ///<typeparam name="T">Desired type of parameter value.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        ///<exception cref="InvalidCastException">Value cannot be converted to <typeparamref name="T"/>.</exception>
        public T? GetNullable<T>(string name, T? defaultValue) where T : struct
        {
            IParameterMapping mapping;
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                return mapping.GetValue<T>();
            }
            return customParameters.GetNullable(name, defaultValue);
        }

        ///<summary>
        /// Sets the value of the specified parameter.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to use as the parameter when the name cannot be found; otherwise, this parameter is ignored.</param>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public void Set(string name, string value)
        {
            Set<string>(name, value);
        }

        ///<summary>
        /// Sets the value of the specified parameter.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to use as the parameter when the name cannot be found; otherwise, this parameter is ignored.</param>
        ///<typeparam name="T">Value type, which will be converted to string type.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public void Set<T>(string name, T value)
        {
            IParameterMapping mapping;
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                // The value goes only to the mapping, never to customParameters. ParameterMapping
                // throws BomException for a mapping created without a setter.
                mapping.SetValue(value);
                return;
            }

            customParameters.Set(name, value);
        }

        ///<summary>
        /// Sets the value of the specified parameter.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to use as the parameter when the name cannot be found; otherwise, this parameter is ignored.</param>
        ///<typeparam name="T">Value type, which will be converted to string type.</typeparam>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public void Set<T>(string name, T? value) where T : struct
        {
            IParameterMapping mapping;
            if (parameterMappings.TryGetValue(name, out mapping))
            {
                mapping.SetValue(value);
                return;
            }

            customParameters.Set(name, value);
        }

        ///<summary>
        /// Adds an parameter with the given name and value if not existed.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to add.</param>
        ///
        ///<returns>
        /// true if add operation succeeded; otherwise, false.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool Add(string name, string value)
        {
            // Contains covers mapped names, so Add never overwrites a mapping.
            if (Contains(name))
            {
                return false;
            }

            Set(name, value);
            return true;
        }

        ///<summary>
        /// Adds an parameter with the given name and value if not existed.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to add.</param>
        ///<typeparam name="T">Value type, which will be converted to string type.</typeparam>
        ///
        ///<returns>
        /// true if add operation succeeded; otherwise, false.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool Add<T>(string name, T value)
        {
            if (Contains(name))
            {
                return false;
            }

            Set(name, value);
            return true;
        }

        ///<summary>
        /// Adds an parameter with the given name and value if not existed.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///<param name="value">Value to add.</param>
        ///<typeparam name="T">Value type, which will be converted to string type.</typeparam>
        ///
        ///<returns>
        /// true if add operation succeeded; otherwise, false.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool Add<T>(string name, T? value) where T : struct
        {
            if (Contains(name))
            {
                return false;
            }

            Set(name, value);
            return true;
        }

        ///<summary>
        /// Removes the value with the specified name from the list.
        ///</summary>
        ///
        ///<param name="name">Parameter name</param>
        ///
        ///<returns>
        /// true if the parameter is successfully found and removed; otherwise, false. This method returns false if name is not found in the list.
        ///</returns>
        ///
        ///<exception cref="ArgumentNullException">name is null.</exception>
        public bool Remove(string name)
        {
            // Mapped parameters cannot be removed. A custom entry hidden by the mapping stays too.
            if (parameterMappings.ContainsKey(name))
            {
                return false;
            }

            return customParameters.Remove(name);
        }

        ///<summary>
        /// Clears all custom parameters; all mapped parameters will not be cleared.
        ///</summary>
        public void Clear()
        {
            // Mappings survive Clear, so mapped names still appear in Names, Count and
            // enumeration.
            customParameters.Clear();
        }
    }
}
