/*
 * Starts the plug-in through the framework for either Robot or Revit. The two public Start
 * overloads each build a framework context for their host and pass it to one private Start. That
 * private Start sets the host type on the product, creates the framework application and asserts
 * that creation succeeded. It then returns the application's extension cast to the plug-in's
 * Extension type.
 */
using Autodesk.Revit.DB;
using Autodesk.REX.Framework;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>Starts the plug-in in a host through the framework, as the host does.</summary>
    static class Host
    {
        public static Extension Start(RobotOM.RobotApplication robot, REXUnitsSystemType units = REXUnitsSystemType.Metric, string module = "")
        {
            var context = new REXContext { Name = module, RobotApplication = robot };
            // The unit system is set on the context's engine before Create, so the plug-in starts
            // in these units.
            context.Engine.Units.UnitsSystem = units;
            return Start(context, REXInterfaceType.REXInterfaceType_Robot);
        }

        public static Extension Start(Document doc, params ElementId[] selection)
        {
            var cmd = new Autodesk.Revit.UI.ExternalCommandData(doc);
            // The selection is placed on the command data before the context is created, so it is
            // already set when Create runs.
            cmd.Application.ActiveUIDocument.Selection.SetElementIds(selection);
            return Start(new REXContext { RevitCommandData = cmd }, REXInterfaceType.REXInterfaceType_Revit);
        }

        static Extension Start(REXContext context, REXInterfaceType host)
        {
            context.Product.Type = host;
            var app = new Autodesk.REX.Framework.Application();
            Assert.True(app.Create(ref context));
            return (Extension)app.Extension;
        }
    }
}
