/*
 * Base for the serializable parameter classes: a deep Clone through a JSON round trip, a generic
 * Swap helper, and a reflection scan that gathers context-specific wrapper values from the
 * instance's fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace REX.DalbeLia
{
    [Serializable()]
    public class DataBase : ICloneable
    {
        public virtual object Clone()
        {
            var options = new JsonSerializerOptions
            {
                WriteIndented = false,
                Converters = { new OnDeserializedConverterFactory() },
                IncludeFields = true
            };
            // Serializing with the runtime type keeps the derived class's fields; anything marked
            // JsonIgnore is not carried over and stays as the deserializer's newly created object
            // sets it.
            string jsonString = JsonSerializer.Serialize(this, GetType(), options);
            return JsonSerializer.Deserialize(jsonString, GetType(), options);
        }
        public static void Swap<T>(ref T a, ref T b)
        {
            T tmp = a;
            a = b;
            b = tmp;
        }

        public void GetContextSpecificDatas(List<object> datas)
        {
            // Scans the public and non-public instance fields of the runtime type; null fields
            // fail every is test and are skipped.
            var properties = GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            foreach (var prop in properties)
            {
                if (prop.GetValue(this) is ContextSpecificDataWrapper<ISectionMaterialParams> ||
                    prop.GetValue(this) is ContextSpecificDataWrapper<IThicknessMaterialParams> ||
                    prop.GetValue(this) is ContextSpecificDataWrapper<ISupportTypeParams>)
                {
                    datas.Add(prop.GetValue(this));
                }
            }
        }
    }
}
