// Example host: `Example robot|revit [dump.txt]` starts the plug-in the way that host does, shows its
// window, and (optionally) writes the host stand-in's model as text when the window closes. Under revit it
// then asks for the id of an element to select and starts the command again on the same document.
using System;
using Autodesk.Revit.DB;
using Autodesk.REX.Framework;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string dump = args.Length > 1 ? args[1] : null;
        if (args.Length > 0 && args[0] == "revit")
        {
            var doc = new Document();
            doc.AddMaterial("Steel", StructuralAssetClass.Metal);
            doc.AddFamily("W-Column", BuiltInCategory.OST_StructuralColumns, "W10x33");
            doc.AddFamily("W-Beam", BuiltInCategory.OST_StructuralFraming, "W12x26");
            string id;
            do
            {
                string message = "";
                var result = new REX.DalbeLia.DirectRevitAccess().Execute(new Autodesk.Revit.UI.ExternalCommandData(doc), ref message, new ElementSet());
                Console.WriteLine(result + " " + message);
                if (dump != null) doc.WriteModelText(dump);
                Console.Write("Id of the element to select and start again (empty ends): ");
                id = Console.ReadLine();
                if (!string.IsNullOrEmpty(id)) new Autodesk.Revit.UI.UIDocument(doc).Selection.SetElementIds(new[] { new ElementId(long.Parse(id)) });
            } while (!string.IsNullOrEmpty(id));
        }
        else
        {
            var robot = new RobotOM.RobotApplication();
            var context = new REXContext();
            context.Product.Type = REXInterfaceType.REXInterfaceType_Robot;
            context.RobotApplication = robot;
            var app = new Application();
            if (app.Create(ref context)) app.Show();
            Console.WriteLine(context.Extension.Result);
            if (dump != null) robot.WriteModelText(dump);
        }
    }
}
