// Stand-in for Robot's COM library RobotOM, the parts only the plug-in's run needs beyond the model: bracket,
// offset and cladding label data, the view's screen capture and the print engine's report (composition,
// variable extension, preview/print/export/save). Printouts are recorded in RobotPrintEngine.Printouts;
// a saved report is written as a plain RTF file listing its components.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace RobotOM
{
    public enum IRobotCladdingDirection { I_CD_X, I_CD_Y }
    public enum IRobotOutputFileFormat { I_OFF_RTF, I_OFF_HTML, I_OFF_MS_WORD, I_OFF_OPEN_OFFICE }

    public partial class RobotLabelServer
    {
        partial void CreateData(IRobotLabelType type, string name, ref object data)
        {
            if (data != null) return;
            switch (type)
            {
                case IRobotLabelType.I_LT_BAR_BRACKET: data = new RobotBarBracketData(); break;
                case IRobotLabelType.I_LT_BAR_OFFSET: data = new RobotBarOffsetData(); break;
                case IRobotLabelType.I_LT_OBJECT_CLADDING: data = new RobotCladdingData(); break;
            }
        }
    }

    /// <summary>A haunch at a bar end: length and height, on the upper or lower flange, absolute or relative.</summary>
    public partial class RobotBarBracketData : RobotLabelData
    {
        public bool Upper { get; set; }
        public bool Relative { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public override string ToString() { return (Upper ? "upper" : "lower") + (Relative ? " relative" : "") + " length " + RobotApplication.F(Length) + " height " + RobotApplication.F(Height); }
    }

    /// <summary>Offsets of a bar's start and end from its nodes.</summary>
    public partial class RobotBarOffsetData : RobotLabelData
    {
        public RobotBarOffsetEnd Start { get; private set; } = new RobotBarOffsetEnd();
        public RobotBarOffsetEnd End { get; private set; } = new RobotBarOffsetEnd();
        internal override object Copy()
        {
            var c = (RobotBarOffsetData)MemberwiseClone();
            c.Start = (RobotBarOffsetEnd)Start.MemberwiseCopy();
            c.End = (RobotBarOffsetEnd)End.MemberwiseCopy();
            return c;
        }
        public override string ToString() { return "start " + Start + " end " + End; }
    }

    public partial class RobotBarOffsetEnd
    {
        public double UX { get; set; }
        public double UY { get; set; }
        public double UZ { get; set; }
        internal object MemberwiseCopy() { return MemberwiseClone(); }
        public override string ToString() { return RobotApplication.F(UX) + "," + RobotApplication.F(UY) + "," + RobotApplication.F(UZ); }
    }

    /// <summary>How a panel's load is carried to the bars.</summary>
    public partial class RobotCladdingData : RobotLabelData
    {
        public IRobotCladdingDirection Direction { get; set; }
        public override string ToString() { return Direction.ToString(); }
    }

    public partial class RobotView
    {
        /// <summary>Keeps a picture of the view under the name, with the display attributes it was taken with.</summary>
        public void MakeScreenCapture(string name)
        {
            app.Project.PrintEngine.captures[name] = string.Join(",", ParamsDisplay.On.OrderBy(a => a));
        }
    }

    public partial class RobotViewDisplayParams
    {
        internal IEnumerable<IRobotViewDisplayAttributes> On { get { return on; } }
    }

    /// <summary>The report being composed: templates, screen captures and files, in order.</summary>
    public partial class RobotPrintEngine
    {
        internal readonly Dictionary<string, string> captures = new Dictionary<string, string>();
        readonly List<string> report = new List<string>();
        readonly List<IRobotVariableMngrExtension> variables = new List<IRobotVariableMngrExtension>();

        public void RegisterVariableMngrExtension(IRobotVariableMngrExtension extension) { variables.Add(extension); }
        public void UnregisterVariableMngrExtension(IRobotVariableMngrExtension extension) { variables.Remove(extension); }

        public void NewReport() { report.Clear(); }
        public void AddTemplateToReport(string name) { report.Add("template '" + name + "'"); }
        public void AddScToReport(string name) { report.Add("capture '" + name + "' [" + (captures.TryGetValue(name, out string a) ? a : "missing") + "]"); }
        /// <summary>The file's text is taken into the report (RTF control words dropped).</summary>
        public void AddFileToReport(string file)
        {
            string text = Regex.Replace(File.ReadAllText(file).Replace(@"\par ", "; "), @"\\[a-z]+-?\d* ?|[{}]", "");
            report.Add("file '" + text.Trim() + "'");
        }

        public void PreviewReport() { Output("preview"); }
        public void PrintReport() { Output("print"); }
        /// <summary>Opens the report in the program of the format (Word, OpenOffice, browser).</summary>
        public void ExportReport(IRobotOutputFileFormat format) { Output("export " + format); }
        public void SaveReportToFile(string file, IRobotOutputFileFormat format)
        {
            File.WriteAllText(file, @"{\rtf1\ansi " + string.Join(@"\par ", report.Select(r => r.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"))) + "}");
            Output("save " + format + " " + Path.GetFileName(file));
        }

        void Output(string destination)
        {
            Printouts.Add(destination + (variables.Count > 0 ? " with variables" : "") + ": " + string.Join("; ", report));
        }
    }
}
