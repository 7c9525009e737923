// Stand-in for the host framework's start-up part (Autodesk.REX.Framework): host context, units,
// module environment and the Application that finds the module, runs its extension's lifecycle and
// shows its main window. Written from the callers in src/.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using REX.Common;

namespace Autodesk.REX.Framework
{
    public enum EUnitType { Length = 0, Angle = 1, Force, AreaLoad, Density, Inclination, Millimeter, Coefficient, Fraction, Number }
    public enum REXUnitsSystemType { Metric, Imperial }
    public enum REXInterfaceType { REXInterfaceType_Common = 0, REXInterfaceType_Revit = 1, REXInterfaceType_Robot = 4 }
    public enum REXVersionType { RELEASE, REVISION, FOUNDATION, UPDATE, FRAMEWORK }
    public enum REXExtensionMode { REX_MODE_ROBOT, REX_MODE_PALLADIO }
    public enum REXResultType { REXResultType_OK, REXResultType_UserCanceled, REXResultType_UserFailed }
    public enum REXControlMode { REXControlMode_Iterative }
    public enum REXMode { REXMode_Design }
    public enum REXErrorLevel { Error }

    public static class REXConst { public const string ENG_DedicatedVersionName = "REX.Stub"; }

    /// <summary>What the host hands to the framework: product, module name, control mode, engine (units).
    /// Revit part: RevitHost.cs.</summary>
    public partial class REXContext
    {
        public class ProductInfo { public REXInterfaceType Type; }
        public class ExtensionInfo { public string Name = ""; public REXResultType Result = REXResultType.REXResultType_OK; }
        public class ControlInfo { public REXMode Mode; public REXControlMode ControlMode; }
        public class EngineInfo { public REXUnits Units = new REXUnits(); }

        public ProductInfo Product = new ProductInfo();
        public string Name = "";
        public ExtensionInfo Extension = new ExtensionInfo();
        public ControlInfo Control = new ControlInfo();
        public EngineInfo Engine = new EngineInfo();
        /// <summary>The Robot host's application object (Robot hosts only).</summary>
        public RobotOM.RobotApplication RobotApplication;
    }

    public class REXEnvironment
    {
        public enum PathType { REXEnvironment_PathType_Local, System }
        static readonly ConcurrentDictionary<string, string> modules = new ConcurrentDictionary<string, string>();

        public REXEnvironment(string versionName) { }

        /// <summary>Where the module of this context name is installed (first registration wins).</summary>
        public static void RegisterModule(string contextName, string folder) { modules.TryAdd(contextName, folder); }

        /// <summary>Local: the module's folder (holds Defaults/); System: the framework's folder.</summary>
        public string GetModulePath(PathType type, string contextName)
        {
            if (type == PathType.System) return Path.GetDirectoryName(typeof(REXEnvironment).Assembly.Location);
            return modules.TryGetValue(contextName, out string folder) ? folder : AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        public bool LoadEngine(ref REXContext context)
        {
            if (context.Engine.Units == null) context.Engine.Units = new REXUnits();
            context.Engine.Units.Host = context.Product.Type;
            return true;
        }
    }

    /// <summary>The framework's application: finds the module, creates its extension and runs it.</summary>
    public class Application
    {
        public REXContext Context { get; private set; }
        public REXExtension Extension { get; private set; }

        /// <summary>Runs the lifecycle up to the layout (OnInitialize, Create, OnCreate, OnCreateDialogs,
        /// OnCreateLayout, Setup) and activates the first page; shows no window.</summary>
        public bool Create(ref REXContext context)
        {
            Context = context;
            new REXEnvironment(REXConst.ENG_DedicatedVersionName).LoadEngine(ref context);
            if (context.RobotApplication != null)   // the Robot host's length unit decides metric or imperial
                context.Engine.Units.UnitsSystem = context.RobotApplication.ImperialUnits ? REXUnitsSystemType.Imperial : REXUnitsSystemType.Metric;
            Type entry = FindModule(context);
            if (string.IsNullOrEmpty(context.Extension.Name))
                context.Extension.Name = entry.Assembly.GetName().Name.Replace("REX.", "");
            if (string.IsNullOrEmpty(context.Name)) context.Name = context.Extension.Name;
            REXEnvironment.RegisterModule(context.Name, Path.GetDirectoryName(new Uri(entry.Assembly.CodeBase).LocalPath));   // not the shadow copy

            var foundation = (REXFoundationApplication)Activator.CreateInstance(entry);
            foundation.CreateApplication();
            REXApplication module = foundation.ApplicationRef;
            module.Context = module.Context2 = context;
            Extension = module.GetExtension();
            return Extension.Start();
        }

        /// <summary>Shows the module's main window modally; the result goes to Context.Extension.Result.</summary>
        public void Show()
        {
            Extension.GetForm().ShowDialog();
            Context.Extension.Result = Extension.Result;
        }

        static Type FindModule(REXContext context)
        {
            Func<Assembly, Type> entry = a => a.GetTypes().FirstOrDefault(t => typeof(REXFoundationApplication).IsAssignableFrom(t) && !t.IsAbstract);
            Type found = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.GetName().Name.StartsWith("REX.") && a != typeof(Application).Assembly).Select(entry).FirstOrDefault(t => t != null);
            if (found != null) return found;
            return Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "REX.*.dll").Select(Assembly.LoadFrom)
                .Where(a => a != typeof(Application).Assembly).Select(entry).First(t => t != null);
        }
    }

    public interface IUnitObject { string Text { get; set; } }
    public interface IREXRegionalSettings { }
    public interface IREXProgress
    {
        string Header { set; }
        string Text { set; }
        int Steps { get; set; }
        int Position { set; }
        void Step();
        void Show(System.Windows.Forms.IWin32Window owner);
        void Show(System.Windows.Forms.IWin32Window owner, int steps);
        void Hide();
    }

    /// <summary>Units: values are kept in BASE units (m, rad, N, N/m2, N/m3); the display units follow
    /// UnitsSystem (metric: m, deg, kN...; imperial: ft, deg, kip...); the host interface units follow
    /// Host (Robot: SI; Revit: feet-based internal units).</summary>
    public class REXUnits
    {
        // type: metric name, base per metric unit, imperial name, base per imperial unit
        static readonly Dictionary<EUnitType, (string, double, string, double)> table = new Dictionary<EUnitType, (string, double, string, double)>
        {
            { EUnitType.Length, ("m", 1, "ft", 0.3048) },
            { EUnitType.Angle, ("deg", Math.PI / 180, "deg", Math.PI / 180) },
            { EUnitType.Force, ("kN", 1000, "kip", 4448.2216) },
            { EUnitType.AreaLoad, ("kN/m2", 1000, "kip/ft2", 47880.26) },
            { EUnitType.Density, ("kN/m3", 1000, "kip/ft3", 157087.5) },
            { EUnitType.Inclination, ("m", 1, "ft", 0.3048) },
            { EUnitType.Millimeter, ("mm", 0.001, "in", 0.0254) },
            { EUnitType.Coefficient, ("", 1, "", 1) },
            { EUnitType.Fraction, ("", 1, "", 1) },
            { EUnitType.Number, ("", 1, "", 1) },
        };

        public REXUnitsSystemType UnitsSystem { get; set; }
        public REXInterfaceType Host { get; set; }

        double DisplayFactor(EUnitType t) { var u = table[t]; return UnitsSystem == REXUnitsSystemType.Metric ? u.Item2 : u.Item4; }

        static double InterfaceFactor(EUnitType t, REXInterfaceType host)
        {
            if (host != REXInterfaceType.REXInterfaceType_Revit) return 1;   // Robot and common: SI
            switch (t)
            {
                case EUnitType.Length: case EUnitType.Inclination: case EUnitType.Millimeter: return 0.3048;
                case EUnitType.Force: return 0.3048;
                case EUnitType.AreaLoad: return 1 / 0.3048;
                case EUnitType.Density: return 1 / (0.3048 * 0.3048);
                default: return 1;
            }
        }

        public string DisplayName(EUnitType t) { var u = table[t]; return UnitsSystem == REXUnitsSystemType.Metric ? u.Item1 : u.Item3; }
        public double Base(double value, EUnitType t, REXInterfaceType host) { return value * InterfaceFactor(t, host); }
        public double BaseFromInterface(double value, EUnitType t) { return Base(value, t, Host); }
        public double Interface(double value, EUnitType t, REXInterfaceType host) { return value / InterfaceFactor(t, host); }
        public double Interface(double value, EUnitType t, int power, REXInterfaceType host) { return value / Math.Pow(InterfaceFactor(t, host), power); }
        public double Display(double baseValue, EUnitType t) { return baseValue / DisplayFactor(t); }

        public string DisplayTextFromBase(double baseValue, EUnitType t, int decimals, bool withUnit)
        {
            string text = Display(baseValue, t).ToString("F" + decimals, CultureInfo.CurrentCulture);
            return withUnit && DisplayName(t) != "" ? text + " " + DisplayName(t) : text;
        }

        public string FormatDisplayValue(EUnitType t, double baseValue) { return DisplayTextFromBase(baseValue, t, t == EUnitType.Number ? 0 : 2, false); }

        /// <summary>Reads the leading number of a display text (the unit after it is ignored) into base units.</summary>
        public bool TryParseDisplay(string text, EUnitType t, out double baseValue)
        {
            string number = new string((text ?? "").Trim().TakeWhile(c => !char.IsLetter(c) && c != ' ').ToArray());
            bool ok = double.TryParse(number, NumberStyles.Float, CultureInfo.CurrentCulture, out baseValue);
            baseValue *= DisplayFactor(t);
            return ok;
        }
    }
}
