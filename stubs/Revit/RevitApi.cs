// Stand-in for the Revit API (Autodesk.Revit.DB, .DB.Structure, .Creation, .UI, .ApplicationServices, .Attributes):
// an in-memory document that holds the materials, families, levels and family instances the plug-in reads and sets,
// with transactions, deletion and a selection. It computes nothing a CAD program would; it only stores.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        ELEM_CATEGORY_PARAM_MT, STRUCTURAL_FORCE_CATEGORY, FAMILY_BASE_LEVEL_PARAM, FAMILY_TOP_LEVEL_PARAM, INSTANCE_REFERENCE_LEVEL_PARAM,
        FAMILY_BASE_LEVEL_OFFSET_PARAM, FAMILY_TOP_LEVEL_OFFSET_PARAM, FAMILY_SECTION_COMMON_WIDTH, STRUCTURAL_SECTION_COMMON_WIDTH,
        STRUCTURAL_BEND_DIR_ANGLE, STRUCTURAL_BEAM_PROXY_RX_AXIS_END0, STRUCTURAL_BEAM_PROXY_RX_AXIS_END1,
        STRUCTURAL_BEAM_PROXY_RY_AXIS_END0, STRUCTURAL_BEAM_PROXY_RY_AXIS_END1,
        STRUCTURAL_BEAM_END0_ELEVATION, STRUCTURAL_BEAM_END1_ELEVATION,
        STRUCTURAL_START_RELEASE_TYPE, STRUCTURAL_START_RELEASE_MX, STRUCTURAL_START_RELEASE_MY, STRUCTURAL_START_RELEASE_MZ,
        STRUCTURAL_END_RELEASE_TYPE, STRUCTURAL_END_RELEASE_MX, STRUCTURAL_END_RELEASE_MY, STRUCTURAL_END_RELEASE_MZ,
    }
    public enum BuiltInCategory { OST_StructuralColumns, OST_StructuralFraming }
    public enum StorageType { Double, ElementId, Integer }
    public enum StructuralAssetClass { Metal, Concrete, Wood }
    public enum TransactionStatus { Uninitialized, Started, Committed, RolledBack }

    public class ElementId
    {
        public ElementId(int id) { Value = id; }
        public ElementId(long id) { Value = id; }
        public long Value { get; }
        public override bool Equals(object obj) => obj is ElementId o && o.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();
    }

    public class ForgeTypeId { }
    public static class SpecTypeId
    {
        public static class Reference { public static readonly ForgeTypeId Material = new ForgeTypeId(); }
    }

    public class Definition
    {
        readonly ForgeTypeId dataType;
        internal Definition(string name, ForgeTypeId dataType) { Name = name; this.dataType = dataType; }
        public string Name { get; }
        public ForgeTypeId GetDataType() => dataType;
    }

    /// <summary>Holds the value the plug-in sets; the storage type is the one the plug-in writes it with.</summary>
    public class Parameter
    {
        internal Parameter(BuiltInParameter? builtIn, Definition definition, StorageType storageType)
        {
            BuiltIn = builtIn; Definition = definition; StorageType = storageType;
            Value = storageType == StorageType.Double ? 0.0 : storageType == StorageType.Integer ? (object)0 : null;
        }
        internal BuiltInParameter? BuiltIn { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        /// <summary>
        /// This is fixed at false in this stub. In Revit it reports, parameter by parameter,
        /// whether the value can be set, and many built-in parameters are read-only.
        /// </summary>
        public bool IsReadOnly => false;
        /// <summary>Stand-in: what was last set (double, int or ElementId).</summary>
        public object Value { get; private set; }
        public double AsDouble() => (double)Value;
        public bool Set(double value) { if (StorageType != StorageType.Double) return false; Value = value; return true; }
        public bool Set(int value) { if (StorageType != StorageType.Integer) return false; Value = value; return true; }
        public bool Set(ElementId value) { if (StorageType != StorageType.ElementId) return false; Value = value; return true; }
    }

    public class Element
    {
        readonly List<Parameter> parameters = new List<Parameter>();
        /// <summary>
        /// The element is registered with the document without any transaction check. Revit throws
        /// when a document is modified outside a started transaction.
        /// </summary>
        internal Element(Document document) { Document = document; Id = document.Add(this); }
        public ElementId Id { get; }
        public Document Document { get; }
        public IList<Parameter> Parameters => parameters;
        /// <summary>Stand-in slot for the data a framework stores in the element (key → text).</summary>
        public Dictionary<string, string> ExtensionStorage { get; } = new Dictionary<string, string>();

        public Parameter get_Parameter(BuiltInParameter parameter)
        {
            Parameter p = parameters.FirstOrDefault(x => x.BuiltIn == parameter);
            // A parameter the element lacks is created on first request here, so this never gives
            // null. Revit returns null when the element has no such parameter.
            if (p == null)
                parameters.Add(p = new Parameter(parameter, new Definition(parameter.ToString(), null), StorageOf(parameter)));
            return p;
        }

        static StorageType StorageOf(BuiltInParameter p)
        {
            switch (p)
            {
                case BuiltInParameter.ELEM_CATEGORY_PARAM_MT:
                case BuiltInParameter.STRUCTURAL_FORCE_CATEGORY:
                case BuiltInParameter.FAMILY_BASE_LEVEL_PARAM:
                case BuiltInParameter.FAMILY_TOP_LEVEL_PARAM:
                case BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM:
                    return StorageType.ElementId;
                case BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION:
                case BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION:
                case BuiltInParameter.STRUCTURAL_START_RELEASE_TYPE:
                case BuiltInParameter.STRUCTURAL_START_RELEASE_MX:
                case BuiltInParameter.STRUCTURAL_START_RELEASE_MY:
                case BuiltInParameter.STRUCTURAL_START_RELEASE_MZ:
                case BuiltInParameter.STRUCTURAL_END_RELEASE_TYPE:
                case BuiltInParameter.STRUCTURAL_END_RELEASE_MX:
                case BuiltInParameter.STRUCTURAL_END_RELEASE_MY:
                case BuiltInParameter.STRUCTURAL_END_RELEASE_MZ:
                    return StorageType.Integer;
                default:
                    return StorageType.Double;
            }
        }
    }

    public class Material : Element
    {
        internal Material(Document doc, string name, StructuralAssetClass assetClass) : base(doc) { Name = name; AssetClass = assetClass; }
        public string Name { get; }
        /// <summary>Stand-in: the class of the material's structural asset.</summary>
        public StructuralAssetClass AssetClass { get; }
    }

    public class Level : Element
    {
        Level(Document doc, double elevation) : base(doc) { Elevation = elevation; }
        public double Elevation { get; }
        public static Level Create(Document document, double elevation) => new Level(document, elevation);
    }

    public class Category
    {
        /// <summary>
        /// The id is the enum's position here (0 or 1). Revit's built-in category ids are the
        /// negative values of BuiltInCategory.
        /// </summary>
        internal Category(BuiltInCategory category) { Id = new ElementId((long)category); }
        public ElementId Id { get; }
    }

    public class Family : Element
    {
        internal readonly List<ElementId> SymbolIds = new List<ElementId>();
        internal Family(Document doc, string name) : base(doc) { Name = name; }
        public string Name { get; }
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(SymbolIds);
    }

    public class FamilySymbol : Element
    {
        internal FamilySymbol(Family family, string name, BuiltInCategory? category) : base(family.Document)
        {
            Family = family; Name = name; Category = category.HasValue ? new Category(category.Value) : null;
            family.SymbolIds.Add(Id);
        }
        public Family Family { get; }
        public string Name { get; }
        public Category Category { get; }
        public bool IsActive { get; private set; }
        public void Activate() { IsActive = true; }
    }

    public class Location { }
    public class LocationPoint : Location { internal LocationPoint(XYZ point) { Point = point; } public XYZ Point { get; } }
    public class LocationCurve : Location { public Curve Curve { get; set; } }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(Document doc, XYZ point, FamilySymbol symbol, Level level, StructuralType structuralType) : base(doc)
        {
            Symbol = symbol; Level = level; StructuralType = structuralType;
            Location = structuralType == StructuralType.Column ? new LocationPoint(point) : (Location)new LocationCurve();
            Parameters.Add(new Parameter(null, new Definition("Structural Material", SpecTypeId.Reference.Material), StorageType.ElementId));
        }
        public FamilySymbol Symbol { get; }
        /// <summary>Stand-in: the level the instance was placed on.</summary>
        public Level Level { get; }
        public StructuralType StructuralType { get; }
        public Location Location { get; }
        /// <summary>Stand-in: the rotations applied (axis, angle in radians).</summary>
        public List<(Line Axis, double Angle)> Rotations { get; } = new List<(Line, double)>();
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public XYZ Subtract(XYZ source) => new XYZ(X - source.X, Y - source.Y, Z - source.Z);
        public XYZ Normalize()
        {
            double l = Math.Sqrt(X * X + Y * Y + Z * Z);
            return new XYZ(X / l, Y / l, Z / l);
        }
        public override string ToString() => FormattableString.Invariant($"({X:0.######}, {Y:0.######}, {Z:0.######})");
    }

    public abstract class Curve
    {
        public abstract XYZ GetEndPoint(int index);
    }

    public class Line : Curve
    {
        readonly XYZ p0, p1;
        Line(XYZ p0, XYZ p1) { this.p0 = p0; this.p1 = p1; }
        /// <summary>
        /// Any two points are accepted here, even equal ones. Revit throws when the points are
        /// closer than the application's short curve tolerance.
        /// </summary>
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);
        public override XYZ GetEndPoint(int index) => index == 0 ? p0 : p1;
        public override string ToString() => p0 + "-" + p1;
    }

    public static class ElementTransformUtils
    {
        /// <summary>
        /// This only records the axis and angle, and the element must be a FamilyInstance because
        /// other elements fail the cast. Revit rotates the geometry and location of any rotatable
        /// element.
        /// </summary>
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle)
        {
            ((FamilyInstance)document.GetElement(elementToRotate)).Rotations.Add((axis, angle));
        }
    }

    public class ElementSet { }

    public class FilteredElementCollector
    {
        readonly Document document;
        /// <summary>
        /// With no OfClass call this collects every element. Revit refuses to iterate a collector
        /// that has no filter applied.
        /// </summary>
        Type type = typeof(Element);
        public FilteredElementCollector(Document document) { this.document = document; }
        public FilteredElementCollector OfClass(Type type) { this.type = type; return this; }
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(document.Elements.Where(type.IsInstanceOfType).ToList());
    }

    public class FilteredElementIterator
    {
        readonly List<Element> elements;
        int index = -1;
        internal FilteredElementIterator(List<Element> elements) { this.elements = elements; }
        public void Reset() { index = -1; }
        public bool MoveNext() => ++index < elements.Count;
        public Element Current => elements[index];
    }

    public class Transaction
    {
        readonly Document document;
        Dictionary<long, Element> snapshot;
        TransactionStatus status;
        public Transaction(Document document, string name) { this.document = document; Name = name; document.Transactions.Add(this); }
        public string Name { get; }
        public TransactionStatus GetStatus() => status;
        public TransactionStatus Start() { snapshot = new Dictionary<long, Element>(document.elements); return status = TransactionStatus.Started; }
        /// <summary>
        /// Neither Start nor Commit checks the status here, so Commit works without Start and
        /// several transactions can be open at once. Revit throws in those cases.
        /// </summary>
        public TransactionStatus Commit() => status = TransactionStatus.Committed;
        /// <summary>Elements added since Start go, elements deleted since Start come back.</summary>
        public TransactionStatus RollBack()
        {
            // This restores only the set of elements. Parameter values, rotations, extension
            // storage and the selection changed since Start stay as they are, whereas Revit undoes
            // every change. Without Start it only sets the status.
            if (snapshot != null) document.elements = snapshot;
            return status = TransactionStatus.RolledBack;
        }
    }

    public class Document
    {
        internal Dictionary<long, Element> elements = new Dictionary<long, Element>();
        internal readonly List<ElementId> selection = new List<ElementId>();
        internal readonly StructuralSettings structuralSettings = new StructuralSettings();
        long nextId = 1;

        public Document() { Create = new Creation.Document(this); }
        public Creation.Document Create { get; }
        /// <summary>Stand-in: the transactions made on the document, in order.</summary>
        public List<Transaction> Transactions { get; } = new List<Transaction>();
        /// <summary>Stand-in: all elements, in creation order.</summary>
        public IEnumerable<Element> Elements => elements.Values.OrderBy(e => e.Id.Value);

        internal ElementId Add(Element element)
        {
            var id = new ElementId(nextId++);
            elements.Add(id.Value, element);
            return id;
        }

        public Element GetElement(ElementId id) => elements.TryGetValue(id.Value, out Element e) ? e : null;
        /// <summary>
        /// This removes only this one element and returns nothing. Revit also deletes dependent
        /// elements, such as a family's types and their instances, and returns the ids of all
        /// deleted elements.
        /// </summary>
        public void Delete(ElementId elementId) { elements.Remove(elementId.Value); selection.Remove(elementId); }

        /// <summary>Loads the family file: the family takes the file's name and gets one type of that name.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            // The file is never read, nor checked to exist. Each call adds a new family with no
            // category and one type, both named after the file, and returns true; Revit returns
            // false when the family is already loaded.
            family = AddFamily(Path.GetFileNameWithoutExtension(filename), null, Path.GetFileNameWithoutExtension(filename));
            return true;
        }

        /// <summary>Stand-in (building a document): a material of the given structural class.</summary>
        public Material AddMaterial(string name, StructuralAssetClass assetClass) => new Material(this, name, assetClass);

        /// <summary>Stand-in (building a document): a family of the category with the named types.</summary>
        public Family AddFamily(string name, BuiltInCategory? category, params string[] typeNames)
        {
            var family = new Family(this, name);
            foreach (string t in typeNames) new FamilySymbol(family, t, category);
            return family;
        }

        /// <summary>Stand-in: writes what the document holds as text.</summary>
        public void WriteModelText(string path)
        {
            using (var w = new StreamWriter(path))
            {
                foreach (Transaction t in Transactions) w.WriteLine($"Transaction \"{t.Name}\": {t.GetStatus()}");
                foreach (Element e in Elements)
                {
                    switch (e)
                    {
                        case Material m: w.WriteLine($"#{m.Id} Material \"{m.Name}\" {m.AssetClass}"); break;
                        case Level l: w.WriteLine(FormattableString.Invariant($"#{l.Id} Level elevation {l.Elevation:0.######}")); break;
                        case Family f: w.WriteLine($"#{f.Id} Family \"{f.Name}\""); break;
                        case FamilySymbol s: w.WriteLine($"#{s.Id} FamilySymbol \"{s.Family.Name}:{s.Name}\" category {(s.Category == null ? "-" : ((BuiltInCategory)s.Category.Id.Value).ToString())}{(s.IsActive ? " active" : "")}"); break;
                        case FamilyInstance i:
                            w.WriteLine($"#{i.Id} FamilyInstance {i.StructuralType} \"{i.Symbol.Family.Name}:{i.Symbol.Name}\" level #{i.Level?.Id} at "
                                + (i.Location is LocationPoint lp ? lp.Point.ToString() : ((LocationCurve)i.Location).Curve?.ToString()));
                            foreach (Parameter p in i.Parameters)
                                w.WriteLine(FormattableString.Invariant($"    {p.Definition.Name} = {(p.Value is ElementId id && GetElement(id) is Material pm ? "\"" + pm.Name + "\"" : p.Value is double d ? d.ToString("0.######") : p.Value)}"));
                            foreach (var r in i.Rotations) w.WriteLine(FormattableString.Invariant($"    rotated {r.Angle:0.######} about {r.Axis}"));
                            break;
                    }
                    foreach (var kv in e.ExtensionStorage) w.WriteLine($"    [{kv.Key}] {(kv.Value.Length > 60 ? kv.Value.Length + " chars" : kv.Value)}");
                }
            }
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { Beam, Column }

    public class StructuralSettings
    {
        internal StructuralSettings() { }
        public static StructuralSettings GetStructuralSettings(Document document) => document.structuralSettings;
        public ElementId BoundaryConditionFamilySymbolFixed { get; set; }
        public ElementId BoundaryConditionFamilySymbolPinned { get; set; }
        public ElementId BoundaryConditionFamilySymbolRoller { get; set; }
        public ElementId BoundaryConditionFamilySymbolUserDefined { get; set; }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public class Document
    {
        readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }
        /// <summary>
        /// There is no check that the symbol is active here. Revit throws when the symbol passed in
        /// is not active.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType)
            => new FamilyInstance(document, location, symbol, level, structuralType);
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public enum ProductType { Structure, Architecture }
    public class Application
    {
        /// <summary>Which Revit runs: set by the one who starts the stand-in.</summary>
        public ProductType Product { get; set; }
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public enum Result { Succeeded, Cancelled, Failed }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        /// <summary>Stand-in: the command data Revit passes for the document.</summary>
        public ExternalCommandData(Document document) { Application = new UIApplication(new UIDocument(document)); }
        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        internal UIApplication(UIDocument document) { ActiveUIDocument = document; }
        public UIDocument ActiveUIDocument { get; }
        public ApplicationServices.Application Application { get; } = new ApplicationServices.Application();
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
        public Document Document { get; }
        public Selection.Selection Selection { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    /// <summary>The selection is the document's, whichever UIDocument shows it.</summary>
    public class Selection
    {
        readonly Document document;
        internal Selection(Document document) { this.document = document; }
        public ICollection<ElementId> GetElementIds() => new List<ElementId>(document.selection);
        public void SetElementIds(ICollection<ElementId> elementIds) { document.selection.Clear(); document.selection.AddRange(elementIds); }
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }
    public enum RegenerationOption { Manual }
    public enum JournalingMode { NoCommandData }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute { public TransactionAttribute(TransactionMode mode) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute { public RegenerationAttribute(RegenerationOption option) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute { public JournalingAttribute(JournalingMode mode) { } }
}
