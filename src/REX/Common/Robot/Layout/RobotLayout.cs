/*
 * Saves or restores a dialog's screen position in the Robot project's extended parameters, under
 * one schema holding two integer entries, LocationX and LocationY. Saving creates the schema on
 * first use. Loading leaves the caller's Location untouched when there is no schema or when either
 * entry is empty.
 */
using System;
using RobotOM;
using System.Windows.Forms;
using System.Drawing;
namespace REX.Common.Robot.Layout{
    public class RobotLayout{
        public static void DialogLocation(RobotApplication RobotApp, ref Point Location, bool Save){
            IRobotParamServer ParamServer = RobotApp.Project.Structure.ExtParams;
            RobotParamSchema ParamSchema = null;
            string SchemaName = "www.autodesk.com/robot/params/location-rasspropdialog";
            // Loading from a project with no schema returns at once, so the caller keeps its own
            // default position.
            if (!ParamServer.Schemas.Exist(SchemaName))
            {
                if (Save)
                {
                    ParamSchema = ParamServer.Schemas.Create(SchemaName);
                    RobotParamDef par_x = new RobotParamDef();
                    par_x.ValueType = IRobotParamValueType.I_PVT_INTEGER;
                    par_x.Name = "LocationX";
                    ParamSchema.Def.AddParam(par_x);
                    RobotParamDef par_y = new RobotParamDef();
                    par_y.ValueType = IRobotParamValueType.I_PVT_INTEGER;
                    par_y.Name = "LocationY";
                    ParamSchema.Def.AddParam(par_y);
               }
               else{
                    return;
               }
            }
            // When the schema already existed, ParamSchema is still null at this point and is
            // obtained through Create with the same name.
            if (ParamSchema == null)
                ParamSchema = ParamServer.Schemas.Create(SchemaName);
            if (Save)
            {
                ParamSchema.SetParam(0, "LocationX", Location.X.ToString());
                ParamSchema.SetParam(1, "LocationY", Location.Y.ToString());
            }
            else
            {
                ParamSchema.GetParam(0, "LocationX", out string X);
                ParamSchema.GetParam(1, "LocationY", out string Y);
                X.Trim();
                Y.Trim();
                if (X.Length > 0 && Y.Length > 0){
                    int x = int.Parse(X);
                    int y = int.Parse(Y);
                    Rectangle screen_rect = Screen.PrimaryScreen.WorkingArea;
                    // A coordinate outside the primary screen's working area is replaced by a
                    // quarter of that area's width or height; with a 1920-pixel-wide area, a
                    // stored X of 2500 becomes 480.
                    if (x < 0 || x >= screen_rect.Right)
                        x = Convert.ToInt32(0.25 * (double) screen_rect.Width);
                    if (y < 0 || y >= screen_rect.Bottom)
                        y = Convert.ToInt32(0.25 * (double) screen_rect.Height);
                    Location.X = x;
                    Location.Y = y;
                }           
            }           
        }
    }
}
