/*
 * Persists the extension's model to the host's binary stream as length-prefixed JSON strings.
 * OnSave first lets the extension update its data, then writes the serialized DataFrame3D and,
 * unless the mode is FromScratch, a second string with ObjectIdDict. OnLoad reads them back in the
 * same order. Save and load must see the same Mode, otherwise the second string is either left
 * unread or read where none was written.
 */
using REX.Common;
using System;
using System.IO;
using System.Collections.Generic;
using REX.DalbeLia.Resources.Dialogs;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace REX.DalbeLia
{
    [Serializable()]
    public class Data : REXData
    {
        public DataFrame3D DataFrame3D = new DataFrame3D();
        /// <summary>
        /// Maps a long key to a list of long values; it is saved and loaded only outside
        /// FromScratch mode.
        /// </summary>
        public Dictionary<long, List<long>> ObjectIdDict = new Dictionary<long, List<long>>();


        public Data(REXExtension Ext) : base(Ext)
        {
            this.VersionCurrent = 1;
        }

        /// <summary> Set default data </summary>
        protected override void OnSetDefaults(Autodesk.REX.Framework.REXUnitsSystemType UnitsSystem)
        {
            DataFrame3D.OnSetDefaults(UnitsSystem);
        }

        /// <summary> On Save event </summary>
        protected override bool OnSave(ref System.IO.BinaryWriter Data)
        {
            using (WaitCursor tmp = new WaitCursor())
            {
                // Runs before serializing, so anything it updates is included in the written JSON.
                ThisExtension.OnSetData();

                var options = new JsonSerializerOptions
                {
                    WriteIndented = false,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
                    Converters = { new OnDeserializedConverterFactory() },
                    IncludeFields = true
                };
                string jsonString = JsonSerializer.Serialize(DataFrame3D, options);
                Data.Write(jsonString);


                if (Mode != Common.REXExtensionData.DataMode.FromScratch)
                {
                    string jsonString2 = JsonSerializer.Serialize(ObjectIdDict, options);
                    Data.Write(jsonString2);
                }
            }

            return true;
        }


        /// <summary> On Load event </summary>
        protected override bool OnLoad(ref System.IO.BinaryReader Data)
        {
            using (WaitCursor tmp = new WaitCursor())
            {
                var options = new JsonSerializerOptions
                {
                    Converters = { new OnDeserializedConverterFactory() },
                    IncludeFields = true
                };
                string jsonString = Data.ReadString();
                DataFrame3D = JsonSerializer.Deserialize<DataFrame3D>(jsonString, options);
                if (Mode != Common.REXExtensionData.DataMode.FromScratch)
                {
                    string jsonString2 = Data.ReadString();
                    ObjectIdDict = JsonSerializer.Deserialize<Dictionary<long, List<long>>>(jsonString2, options);
                    // A JSON literal null deserializes to null and makes the load report failure;
                    // DataFrame3D gets no such check.
                    if (ObjectIdDict == null)
                        return false;
                }

            }

            return true;
        }
    }
}
