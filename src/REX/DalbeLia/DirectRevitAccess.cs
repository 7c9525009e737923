/*
 * Revit external command that starts the extension inside one Revit transaction and turns the
 * extension's result into a Revit result. It builds a design-mode, iterative REX context from the
 * command data, starts the transaction, loads the engine, and creates and shows the application.
 * It then commits for OK or a user cancel and rolls back otherwise.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.REX.Framework;

namespace REX.DalbeLia
{
    /// <summary>
    /// Manual transaction mode lets the command open and close its own Revit transaction.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(JournalingMode.NoCommandData)]
    public class DirectRevitAccess : IExternalCommand
    {
        /// <summary>
        /// Application instance, created anew on each Execute call.
        /// </summary>
        Autodesk.REX.Framework.Application AppRef;

        /// <summary>spustí projekt</summary>
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            var Transaction = new Autodesk.Revit.DB.Transaction(commandData.Application.ActiveUIDocument.Document, "DalbeLia");

            try
            {
                AppRef = new Autodesk.REX.Framework.Application();


                var Context = new Autodesk.REX.Framework.REXContext();
                Context.Control.Mode = Autodesk.REX.Framework.REXMode.REXMode_Design;
                Context.Control.ControlMode = Autodesk.REX.Framework.REXControlMode.REXControlMode_Iterative;
                var RExDirectRevitAccess = new Common.REXDirectRevitAccess();

                RExDirectRevitAccess.PresetContext(ref commandData, ref message, ref elements, ref Context);


                // Started only after the context is preset, so changes made while the application
                // runs fall inside this transaction.
                Transaction.Start();

                var Environment = new Autodesk.REX.Framework.REXEnvironment(Common.REXVersionControl.ENG_DedicatedVersionName);
                if (Environment.LoadEngine(ref Context))
                {
                    if (AppRef.Create(ref Context))
                    {
                        AppRef.Show();
                    }
                }

                {
                    // OK and a user cancel both keep the changes. UserFailed rolls back and
                    // reports Cancelled; any other result rolls back and reports Failed.
                    if (Context.Extension.Result == REXResultType.REXResultType_OK
                        || Context.Extension.Result == REXResultType.REXResultType_UserCanceled)
                    {
                        Transaction.Commit();
                        return Result.Succeeded;
                    }
                    else
                    {
                        if (Context.Extension.Result == REXResultType.REXResultType_UserFailed)
                        {
                            Transaction.RollBack();
                            return Result.Cancelled;
                        }
                        else
                        {
                            Transaction.RollBack();
                            return Result.Failed;
                        }
                    }
                }
            }
            catch (Exception f)
            {
                // The exception text is passed back to Revit through message.
                message = f.Message;
                Transaction.RollBack();
                return Result.Failed;
            }
        }
    }
}
