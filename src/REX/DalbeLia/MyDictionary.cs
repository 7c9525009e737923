/*
 * Stores key/value pairs in a plain list and converts them to and from JSON shaped as
 * {"pairs":[{"Key":k,"Value":v}]}. The factory attaches the typed converter to each closed
 * MyDictionary type. When the value type is an interface, the converter uses DataFactory.Factory
 * to find a concrete class on reading, and writes each value by its runtime type on writing. This
 * lets interface-typed data, such as the per-context values in ContextSpecificDataWrapper, keep
 * its concrete properties across a round trip.
 */
using REX.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    [Serializable]
    [JsonConverter(typeof(MyDictionaryJsonConverterFactory))]
    public class MyDictionary<KeyType, ValueType>
    {

        /// <summary>
        /// A list rather than a Dictionary, so lookups are linear scans. Keys are compared by
        /// calling Equals on the stored key.
        /// </summary>
        public List<KeyValuePair<KeyType, ValueType>> pairs = new List<KeyValuePair<KeyType, ValueType>>();

        public void Set(KeyType key, ValueType value)
        {
            // Removing before adding keeps at most one pair per key through Set. Setting an
            // existing key also moves it to the end of the list.
            pairs.RemoveAll(pair => pair.Key.Equals(key));
            pairs.Add(new KeyValuePair<KeyType, ValueType>(key, value));
        }

        public ValueType Get(KeyType key)
        {
            // A missing key yields default(ValueType), which is null for reference and interface
            // types. Use Has to tell that apart from a stored null.
            ValueType res = default(ValueType);
            if (pairs.Exists(pair => pair.Key.Equals(key)))
            {
                res = pairs.Find(pair => pair.Key.Equals(key)).Value;
            }

            return res;
        }

        internal bool Has(KeyType key)
        {
            return pairs.Exists(pair => pair.Key.Equals(key));
        }
    }

    public class MyDictionaryJsonConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            // Only generic types can match, so non-generic types are rejected before
            // GetGenericTypeDefinition, which would throw on them.
            if (!typeToConvert.IsGenericType)
                return false;

            return typeToConvert.GetGenericTypeDefinition()
                == typeof(MyDictionary<,>);
        }

        public override JsonConverter CreateConverter(
            Type typeToConvert, JsonSerializerOptions options)
        {
            // For example, MyDictionary<int, IFoo> produces MyDictionaryJsonConverter<int, IFoo>.
            Type[] typeArguments = typeToConvert.GetGenericArguments();

            return (JsonConverter)Activator.CreateInstance(
                typeof(MyDictionaryJsonConverter<,>).MakeGenericType(typeArguments));
        }
    }

    public class MyDictionaryJsonConverter<KeyType, ValueType> : JsonConverter<MyDictionary<KeyType, ValueType>>
    {
        public override MyDictionary<KeyType, ValueType> Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            MyDictionary<KeyType, ValueType> res = new MyDictionary<KeyType, ValueType>();
            // The reader starts on the dictionary's own token, so anything other than an object,
            // including a JSON null, is rejected.
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                {
                    return res;
                }

                if (reader.TokenType != JsonTokenType.PropertyName)
                {
                    throw new JsonException();
                }

                // Only the "pairs" property is read, and any other property's value is skipped
                // whole.
                if (reader.GetString() == "pairs")
                {
                    reader.Read();
                    if (reader.TokenType != JsonTokenType.StartArray)
                    {
                        throw new JsonException();
                    }

                    while (reader.Read())
                    {
                        if(reader.TokenType == JsonTokenType.EndArray)
                        {
                            break;
                        }

                        // Array elements that are not objects start no pair and are passed over.
                        if (reader.TokenType == JsonTokenType.StartObject)
                        {
                            // A pair missing "Key" or "Value" keeps default for that part.
                            KeyType localKey = default(KeyType);
                            ValueType localValue = default(ValueType);

                            while (reader.Read())
                            {
                                if (reader.TokenType == JsonTokenType.EndObject)
                                {
                                    break;
                                }

                                if (reader.TokenType == JsonTokenType.PropertyName)
                                {
                                    string nextTokenName = reader.GetString();
                                    // Moves from the property name onto its value, which the
                                    // Deserialize calls or Skip then consume.
                                    reader.Read();
                                    if (nextTokenName == "Key")
                                    {
                                        localKey = JsonSerializer.Deserialize<KeyType>(ref reader, options);
                                    }
                                    else if (nextTokenName == "Value")
                                    {
                                        // An interface cannot be instantiated by the serializer.
                                        // The factory's instance supplies a concrete runtime type
                                        // to deserialize into.
                                        if (typeof(ValueType).IsInterface)
                                        {
                                            object classTypedObject = DataFactory.Factory.Create(typeof(ValueType));
                                            if (classTypedObject != null)
                                            {
                                                Type innerType = classTypedObject.GetType();

                                                object res_ = JsonSerializer.Deserialize(ref reader, innerType, options);
                                                if (res_ != null)
                                                {
                                                    localValue = (ValueType)res_;
                                                }
                                                else
                                                {
                                                    // A JSON null here yields a fresh factory instance
                                                    // rather than a null value.
                                                    localValue = (ValueType)classTypedObject;
                                                }
                                            }
                                            else
                                            {
                                                // With no concrete type available, the value is
                                                // skipped and stays default.
                                                reader.Skip();
                                            }
                                        }
                                        else
                                        {
                                            localValue = JsonSerializer.Deserialize<ValueType>(ref reader, options);
                                        }
                                    }
                                }
                            }

                            // Pairs are appended directly, not through Set, so duplicate keys in
                            // the JSON are all kept. Get then returns the first one read.
                            res.pairs.Add(new KeyValuePair<KeyType, ValueType>(localKey, localValue));
                        }
                    }
                }
                else
                {
                    reader.Skip();
                }
            }

            return res;
        }

        public override void Write(
            Utf8JsonWriter writer,
            MyDictionary<KeyType, ValueType> value,
            JsonSerializerOptions options)
        {
            writer.WriteStartObject();

            writer.WritePropertyName("pairs");
            writer.WriteStartArray();
            foreach (var p in value.pairs)
            {
                writer.WriteStartObject();

                writer.WritePropertyName("Key");
                JsonSerializer.Serialize<KeyType>(writer, p.Key, options);

                writer.WritePropertyName("Value");
                // Serializing by the declared interface type would write only the interface's
                // members, so the runtime type is used. A null value falls through and is written
                // as null.
                if (typeof(ValueType).IsInterface && p.Value != null)
                {
                    Type type = p.Value.GetType();
                    JsonSerializer.Serialize(writer, p.Value, type, options);
                }
                else
                {
                    JsonSerializer.Serialize<ValueType>(writer, p.Value, options);
                }

                writer.WriteEndObject();
            }
            writer.WriteEndArray();

            writer.WriteEndObject();
        }
    }
}
