// Stand-in for the REX content generator (REX.ContentGenerator.Families / .Converters / .Dialog): section family
// types, the converter that makes them Revit family types in the document, and the catalogue dialog.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.ContentGenerator.Families;

namespace REX.ContentGenerator.Families
{
    public enum EElementType { Beam, Column }
    public enum EMaterial { Concrete }
    public enum ESectionType { Rectangle }
    public enum ECategoryType { GenericModel }

    public abstract class REXFamilyType
    {
        public EElementType ElementType { get; set; }
    }

    /// <summary>A catalogue (database) section.</summary>
    public class REXFamilyType_DBSection : REXFamilyType
    {
        public REXFamilyType_DBSection() { }
        public REXFamilyType_DBSection(REXFamilyType_DBSection source)
        {
            ElementType = source.ElementType;
            Parameters = new DBSectionParameters { Name = source.Parameters.Name, DBName = source.Parameters.DBName };
        }
        public DBSectionParameters Parameters { get; set; } = new DBSectionParameters();

        public class DBSectionParameters
        {
            public string Name { get; set; }
            public string DBName { get; set; }
            public string GetName() => Name;
        }
    }

    /// <summary>A parametric section.</summary>
    public class REXFamilyType_ParamSection : REXFamilyType
    {
        public EMaterial Material { get; set; }
        public string TypeName { get; set; }
        public ParamSectionParameters Parameters { get; } = new ParamSectionParameters();

        public class ParamSectionParameters
        {
            public ESectionType SectionType { get; set; }
            public bool Tapered { get; set; }
            public SectionDimensions Dimensions { get; } = new SectionDimensions();
            /// <summary>The section characteristics are nothing the stand-in document holds.</summary>
            public void CalculataMainAxisAndCharacteristics() { }
        }

        public class SectionDimensions
        {
            public double b { get; set; }
            public double h { get; set; }
        }
    }
}

namespace REX.ContentGenerator.Converters
{
    /// <summary>Makes a section a family type in the command's document, or finds the one made before.</summary>
    public class RVTFamilyConverter
    {
        readonly Document document;
        public RVTFamilyConverter(ExternalCommandData commandData, bool activate) { document = commandData.Application.ActiveUIDocument.Document; }

        public object GetElement(REXFamilyType_DBSection section, ECategoryType category)
            => Symbol(section.Parameters.DBName, section.Parameters.GetName(), section.ElementType);

        public object GetElement(REXFamilyType_ParamSection section)
            => Symbol(section.Material + " " + section.Parameters.SectionType, section.TypeName, section.ElementType);

        FamilySymbol Symbol(string familyName, string typeName, EElementType elementType)
        {
            BuiltInCategory category = elementType == EElementType.Column ? BuiltInCategory.OST_StructuralColumns : BuiltInCategory.OST_StructuralFraming;
            FamilySymbol symbol = document.Elements.OfType<FamilySymbol>().FirstOrDefault(s => s.Family.Name == familyName && s.Name == typeName
                && s.Category != null && s.Category.Id.Value == (long)category);
            return symbol ?? (FamilySymbol)document.GetElement(document.AddFamily(familyName, category, typeName).GetFamilySymbolIds().First());
        }
    }
}

namespace REX.ContentGenerator.Dialog
{
    public enum EContentDialogMode { Both }

    public class REXContentDialogSettings
    {
        public EContentDialogMode DialogMode { get; set; }
        public bool RegionalSettings { get; set; }
        public bool ShowList { get; set; }
        public bool Progress { get; set; }
        public string Caption { get; set; }
        public System.Drawing.Icon DialogIcon { get; set; }
        public SectionDBSettingsData SectionDBSettings { get; } = new SectionDBSettingsData();

        public class SectionDBSettingsData
        {
            public bool Visible { get; set; }
            public List<REXFamilyType> SelectedElements { get; } = new List<REXFamilyType>();
        }
    }

    /// <summary>The catalogue dialog: lists the catalogue's sections and those already selected, the selected ones
    /// ticked; OK makes the ticked ones the selection, Cancel leaves it as it was.</summary>
    public class REXContentDialogManager
    {
        /// <summary>The stand-in's catalogue: (database, section).</summary>
        static readonly (string DBName, string Name)[] catalogue =
            { ("EURO", "HEA 200"), ("EURO", "HEB 300"), ("EURO", "IPE 300"), ("AISC", "W10x33"), ("AISC", "W12x26") };

        REXContentDialogSettings instance;
        /// <param name="context">the framework's REXContext (unused by the stand-in)</param>
        public REXContentDialogManager(object context) { }
        public void SetApplicationInstance(REXContentDialogSettings settings) { instance = settings; }

        public void ShowContentDialog(REXContentDialogSettings settings, IWin32Window owner)
        {
            List<REXFamilyType> selected = settings.SectionDBSettings.SelectedElements;
            List<REXFamilyType_DBSection> offered = selected.OfType<REXFamilyType_DBSection>().ToList();
            foreach (var (db, name) in catalogue)
                if (!offered.Any(s => s.Parameters.DBName == db && s.Parameters.Name == name))
                    offered.Add(new REXFamilyType_DBSection { Parameters = { Name = name, DBName = db } });
            var list = new CheckedListBox { Name = "checkedListBox_Sections", Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (REXFamilyType_DBSection s in offered) list.Items.Add(s.Parameters.Name + " (" + s.Parameters.DBName + ")", selected.Contains(s));
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new Button { Name = "ButtonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Name = "ButtonOK", Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            using (var form = new Form { Text = settings.Caption, Icon = settings.DialogIcon, ShowInTaskbar = false, AcceptButton = ok, CancelButton = cancel })
            {
                form.Controls.AddRange(new Control[] { list, buttons });
                if (form.ShowDialog(owner) != DialogResult.OK) return;
            }
            selected.Clear();
            selected.AddRange(list.CheckedIndices.Cast<int>().Select(i => offered[i]));
        }

        public void DisposeContentDialog() { instance = null; }
    }
}
