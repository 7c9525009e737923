/*
 * Keeps one value per product context, keyed by the int of a REXInterfaceType, plus an optional
 * REXInterfaceType_Common entry holding a context-neutral form. Value reads and writes the entry
 * for the product reported by DataFactory.Factory. OnSerializingData must run before writing so
 * the Common entry reflects Value. OnDeserializedData must run after reading so the current
 * product has an entry, built from Common where one exists.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Autodesk.REX.Framework;

namespace REX.DalbeLia
{
    [Serializable]
    public class ContextSpecificDataWrapper<DataInterfaceType>
    {
        #region serialization and deserialization methods
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public MyDictionary<int, DataInterfaceType> valuesByInt;

        /// <summary>
        /// Looked up on every access and never cached, so one wrapper exposes different entries
        /// under different products.
        /// </summary>
        private REXInterfaceType CurrentContext
        {
            get
            {
                IDataFactory df = DataFactory.Factory;
                return df.ThisExtension.Context.Product.Type;
            }
        }

        /// <summary>
        /// Value must implement IContextSpecificData, because its common form is obtained through
        /// that interface and stored back cast to DataInterfaceType.
        /// </summary>
        public void OnSerializingData()
        {
            valuesByInt.Set((int)REXInterfaceType.REXInterfaceType_Common, (DataInterfaceType)((IContextSpecificData)Value).GetAsCommonRepresentation());
        }

        public void OnDeserializedData()
        {
            if (valuesByInt == null)
            {
                valuesByInt = new MyDictionary<int, DataInterfaceType>();
                valuesByInt.Set((int)CurrentContext, (DataInterfaceType)DataFactory.Factory.Create(typeof(DataInterfaceType)));
            }

            // Example: data saved with only a Common entry and opened under another product. A
            // fresh instance is stored as Value and then filled from Common, while entries for
            // other products stay as read.
            if (!valuesByInt.Has((int)CurrentContext))
            {
                Value = (DataInterfaceType)DataFactory.Factory.Create(typeof(DataInterfaceType));
                if (valuesByInt.Has((int)REXInterfaceType.REXInterfaceType_Common))
                {
                    ((IContextSpecificData)Value).SetFromCommonRepresentation((IContextSpecificData)valuesByInt.Get((int)REXInterfaceType.REXInterfaceType_Common));
                }
            }
        }
        #endregion

        [JsonIgnore]
        public DataInterfaceType Value
        {
            get
            {
                return valuesByInt.Get((int)CurrentContext);
            }
            set
            {
                valuesByInt.Set((int)CurrentContext, value);
            }
        }

        [JsonIgnore]
        public DataInterfaceType CommonRepresentation
        {
            get
            {
                if (valuesByInt.Has((int)REXInterfaceType.REXInterfaceType_Common))
                {
                    return valuesByInt.Get((int)REXInterfaceType.REXInterfaceType_Common);
                }

                // Null for reference types until OnSerializingData has stored a Common entry.
                return default(DataInterfaceType);
            }
        }

        public ContextSpecificDataWrapper()
        {
            valuesByInt = new MyDictionary<int, DataInterfaceType>();
        }

        public ContextSpecificDataWrapper(DataInterfaceType data)
        {
            if (valuesByInt == null)
            {
                valuesByInt = new MyDictionary<int, DataInterfaceType>();
            }
            Value = data;
        }
    }
}
