// Stand-in for the host framework's Revit parts (REX.Common Revit access, REX.Common.Revit.Geometry/.Storage,
// REX.Common.Geometry tolerances): the Revit command data handed in by the external command, the active document,
// and the extension data kept in Revit elements (in the stand-in element's ExtensionStorage).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.REX.Framework;
using REX.Common.Revit.Storage;

namespace Autodesk.REX.Framework
{
    public partial class REXContext
    {
        /// <summary>The Revit command data (Revit hosts only), set by REXDirectRevitAccess.PresetContext.</summary>
        public ExternalCommandData RevitCommandData;
    }
}

namespace REX.Common
{
    /// <summary>Hands the Revit external command's data to the framework context.</summary>
    public class REXDirectRevitAccess
    {
        public void PresetContext(ref ExternalCommandData commandData, ref string message, ref ElementSet elements, ref REXContext context)
        {
            context.RevitCommandData = commandData;
            context.Product.Type = REXInterfaceType.REXInterfaceType_Revit;
        }
    }

    public partial class REXExtension
    {
        REXRevit revit;
        public REXRevit Revit => revit ?? (revit = new REXRevit(this));
    }

    public class REXRevit
    {
        readonly REXExtension ext;
        internal REXRevit(REXExtension ext) { this.ext = ext; Parameters = new REXRevitParameters(ext); }
        public ExternalCommandData CommandData() => ext.Context.RevitCommandData;
        public Document ActiveDocument => CommandData().Application.ActiveUIDocument.Document;
        public bool IsArchitecture => CommandData().Application.Application.Product == Autodesk.Revit.ApplicationServices.ProductType.Architecture;
        public REXRevitParameters Parameters { get; }
    }

    /// <summary>The extension's data kept in Revit elements: every generated element is tagged with its host's id,
    /// and the host holds the extension data.</summary>
    public class REXRevitParameters
    {
        readonly REXExtension ext;
        internal REXRevitParameters(REXExtension ext) { this.ext = ext; }
        string Key(string what) => ext.Context.Extension.Name + ":" + what;

        public void SetHostId(Element host, FamilyInstance element) { element.ExtensionStorage[Key("HostId")] = host.Id.Value.ToString(); }

        public long GetHostId(Element element) => element.ExtensionStorage.TryGetValue(Key("HostId"), out string id) ? long.Parse(id) : -1;

        public REXParameter.ParameterState State(Element element)
        {
            if (!element.ExtensionStorage.ContainsKey(Key("HostId"))) return REXParameter.ParameterState.NotExist;
            return element.Document.GetElement(new ElementId(GetHostId(element))) == null ? REXParameter.ParameterState.Removed : REXParameter.ParameterState.Exist;
        }

        public void SaveToHost(Element host)
        {
            if (host == null) return;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            ((REXExtensionData)ext.GetData()).Save(ref writer, REXExtensionData.DataMode.ModeFile);
            writer.Flush();
            host.ExtensionStorage[Key("Data")] = global::System.Convert.ToBase64String(stream.ToArray());
        }

        public bool LoadFromHost(Element host)
        {
            if (!host.ExtensionStorage.TryGetValue(Key("Data"), out string data)) return false;
            var reader = new BinaryReader(new MemoryStream(global::System.Convert.FromBase64String(data)));
            return ((REXExtensionData)ext.GetData()).Load(ref reader, REXExtensionData.DataMode.ModeFile);
        }

        /// <summary>The names of the extensions that keep data in the element; the element is added to elements if any.</summary>
        public List<string> GetExtensionsIdFromElement(Element element, ref List<Element> elements)
        {
            List<string> names = element.ExtensionStorage.Keys.Select(k => k.Substring(0, k.LastIndexOf(':'))).Distinct().ToList();
            if (names.Count > 0) elements.Add(element);
            return names;
        }
    }
}

namespace REX.Common.Revit.Storage
{
    public static class REXParameter
    {
        public enum ParameterState { Exist, NotExist, Removed }
    }
}

namespace REX.Common.Revit.Geometry
{
    public static class REXGeometryRvt
    {
        public static IList<Element> FilterElements(Document document, params global::System.Type[] types)
        {
            var result = new List<Element>();
            foreach (global::System.Type t in types)
            {
                FilteredElementIterator it = new FilteredElementCollector(document).OfClass(t).GetElementIterator();
                while (it.MoveNext()) result.Add(it.Current);
            }
            return result;
        }

        public static double GetParameterDbl(FamilyInstance element, BuiltInParameter parameter) => element.get_Parameter(parameter).AsDouble();

        public static StructuralAssetClass GetStructuralMaterialType(Material material) => material.AssetClass;
    }
}

namespace REX.Common.Geometry
{
    public static class REXGeometry
    {
        public const double EpsilonDouble = 1e-9;
        public static bool IsZero(double value) => global::System.Math.Abs(value) <= EpsilonDouble;
        public static bool IsEqual(double a, double b) => IsZero(a - b);
    }
}
