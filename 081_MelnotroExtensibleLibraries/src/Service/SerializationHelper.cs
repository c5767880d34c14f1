#region Usings

using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes.Utils;

#endregion Usings
namespace Melnotro.ExtensibleLibraries.Service
{
    public static class SerializationHelper
    {
        #region Methods

        public static string TypeToString(Type type)
        {
            // primitive types, DimValue, DimUnit are serialized just by their type name
            if (type == typeof(DimValue)
                || DimUnitRepository.DescriptorsByType.ContainsKey(type)
                || DimUnitRepository.UnitsByType.ContainsKey(type))
            {
                return type.Name;
            }
            if (type == typeof(EntityReference))
            {
                return type.Name;
            }
            if (type.Assembly.FullName.StartsWith("mscorlib"))
            {
                //.NET types
                return type.FullName;
            }
            return TypeHelper.GetFQTypeNameWithoutVersion(type);
        }

        public static Type TypeFromString(string typeName)
        {
            // "simple" types: DimValue, DimUnit, etc are serialized just by their type name
            if (typeName == "DimValue")
            {
                return typeof(DimValue);
            }
            if (typeName == "EntityReference")
            {
                return typeof(EntityReference);
            }
            Type propType = DimUnitRepository.DescriptorsByType.Keys.Where(x => x.Name == typeName).FirstOrDefault();
            if (propType != null)
            {
                return propType;
            }
            propType = DimUnitRepository.UnitsByType.Keys.Where(x => x.Name == typeName).FirstOrDefault();
            if (propType != null)
            {
                return propType;
            }
            Type type = Type.GetType(typeName);

            if (type is null)
            {
                throw new Exception("Can not resolve property type (" + typeName + ")");
            }
            return type;
        }

        public static string PropertyValueToString(object propertyValue, out PropertyValueSerializationMethod method)
        {
            method = PropertyValueSerializationMethod.Conversion;
            if (propertyValue is null)
            {
                return String.Empty;
            }
            if (propertyValue is string strValue)
            {
                return strValue;
            }
            var type = propertyValue.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                type = Nullable.GetUnderlyingType(type);
                propertyValue = Convert.ChangeType(propertyValue, type);
            }

            // use default conversion
            if (type.IsPrimitive || type.IsEnum)
            {
                // NOTE: all primitive types can be converted to invariant string with Convert.ToString()
                return Convert.ToString(propertyValue, CultureInfo.InvariantCulture);
            }
            if (propertyValue is IDimValue dimValue)
            {
                return dimValue.ToInvariantAsIsString();
            }
            if (propertyValue is EntityReference entityRef)
            {
                return entityRef.ToSerializationString();
            }
            var converter = TypeDescriptor.GetConverter(propertyValue);
            if (converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
            {
                return converter.ConvertToInvariantString(propertyValue);
            }

            // Parsable types support conversion to string - in that, they should have overwritten ToString() method
            // Note that we use convert to read the result back, so if ToString method wasn't overridden this will not work anyway
            if (type.GetMethod("Parse", new Type[] { typeof(string) }) != null)
            {
                // NOTE: all parsable types can be converted to invariant string with Convert.ToString()
                // (they all should overwritte ToString() method)
                return Convert.ToString(propertyValue, CultureInfo.InvariantCulture);
            }

            // collection of exceptions, thrown inside try-catch during serialization of different types
            // if none of the serializers is able to work with this kind of object - we print all thrown exceptions
            var exceptions = new System.Collections.Generic.List<Exception>();

            // can be simple or complex type. Complex types should be decorated with [DataContract()]
            try
            {
                DataContractSerializer s = new DataContractSerializer(type);
                using (MemoryStream ms = new MemoryStream())
                {
                    s.WriteObject(ms, propertyValue);
                    method = PropertyValueSerializationMethod.DataContract;
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // Complex type - serializable with XmlSerializer
            try
            {
                var s = new System.Xml.Serialization.XmlSerializer(type);
                using (MemoryStream ms = new MemoryStream())
                {
                    s.Serialize(ms, propertyValue);
                    method = PropertyValueSerializationMethod.Xml;
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            // can serialize most of things, but not recommended due to versioning and platform independency problems
            // https://stackoverflow.com/questions/16119374/why-is-binaryformatter-not-recommended-anymore
            // BinaryFormatter: generally not encouraged in today world due to potential security issues
            // BinaryFormatter writes every member variable (including private ones) so it is comptible only with the exact same version of deserialized object
            // Cross platform serialization between .NET / Java etc is not possible
            // NOTE: default binary serializer writes erivation chains so even things like MyObject<List<int>> + MyObject : List<int> can be serialized :/
            try
            {
                var s = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    s.Serialize(ms, propertyValue);
                    method = PropertyValueSerializationMethod.Binary;
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            throw new SerializationException($"Can not serialize property value of type {type}", new AggregateException(exceptions));
        }

        public static object PropertyValueFromString(string s, Type propertyType, PropertyValueSerializationMethod method, Dimension? dimension=null)
        {
            object propertyValue;
            switch(method)
            {
                case PropertyValueSerializationMethod.Conversion:
                    // NOTE: we use a catch-all try-catch here, basically any value should be deserializable through the conversion
                    try
                    {
                        if (propertyType.IsEnum)
                        {
                            propertyValue = Enum.Parse(propertyType, s);
                        }
                        else if (propertyType.IsPrimitive)
                        {
                            //NOTE: all primitive types can be converted from invariant string with Convert.ChangeType()
                            propertyValue = Convert.ChangeType(s, propertyType, CultureInfo.InvariantCulture);
                        }
                        else if (typeof(IDimValue).IsAssignableFrom(propertyType))
                        {
                            //NOTE: in dim string also include dimension, need to be able to specify it in case it is not available
                            //in case __dimension__ is provided it's basically used as a hint: it value is non_default and value serialized through AsIs
                            //then serialized dim value consists of pure value without dimension. This is used in DimUnitProperty descriptors where we serialize
                            //value in the units from unit preferences and specify dimension through attribute
                            if (dimension is not null)
                            {
                                propertyValue = DimValue.Parse(s, (Dimension)dimension);
                            }
                            else
                            {
                                propertyValue = DimValue.Parse(s);
                            }
                        }
                        else if (propertyType == typeof(EntityReference))
                        {
                            propertyValue = EntityReference.ParseFromSerializationString(s);
                        }
                        else
                        {
                            var converter = TypeDescriptor.GetConverter(propertyType);
                            if (converter != null && converter.CanConvertFrom(typeof(string)))
                            {
                                propertyValue = converter.ConvertFromInvariantString(s);
                            }
                            else
                            {
                                propertyValue = propertyType.GetMethod("Parse", new Type[] { typeof(string) }).Invoke(null, new object[] { s });
                            }
                        }
                    }
                    catch
                    {
                        propertyValue = s;
                    }
                    break;

                case PropertyValueSerializationMethod.DataContract:
                    DataContractSerializer ser = new DataContractSerializer(propertyType);
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                    {
                        propertyValue = ser.ReadObject(ms);
                    }
                    break;

                case PropertyValueSerializationMethod.Xml:
                    var xmlser = new System.Xml.Serialization.XmlSerializer(propertyType);
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                    {
                        propertyValue = xmlser.Deserialize(ms);
                    }
                    break;
                case PropertyValueSerializationMethod.Binary:
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                    {
                        var formatter = new BinaryFormatter { Binder = new PropertyTypeBinder(propertyType) };
                        propertyValue = formatter.Deserialize(ms);
                    }
                    break;

                default:
                    throw new Exception($"Unknown serialization method: {method}");
            }

            return propertyValue;
        }

        #endregion Methods

        /// <summary>
        /// Lets a Binary value bring in only the declared property type and the types that its
        /// serialized fields declare (with their element and generic argument types), nothing else.
        /// </summary>
        private sealed class PropertyTypeBinder : SerializationBinder
        {
            private readonly System.Collections.Generic.HashSet<Type> allowedTypes = new System.Collections.Generic.HashSet<Type>();

            public PropertyTypeBinder(Type propertyType)
            {
                Allow(propertyType);
            }

            private void Allow(Type type)
            {
                if (type is null || !allowedTypes.Add(type))
                {
                    return;
                }
                Allow(type.GetElementType());
                foreach (var argument in type.GetGenericArguments())
                {
                    Allow(argument);
                }
                for (var declaring = type; declaring != null; declaring = declaring.BaseType)
                {
                    foreach (var field in declaring.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsNotSerialized)
                        {
                            Allow(field.FieldType);
                        }
                    }
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType($"{typeName}, {assemblyName}");
                if (type is null || !allowedTypes.Contains(type))
                {
                    throw new SerializationException($"Type {typeName} is not expected in a property value");
                }
                return type;
            }
        }
    }
}
