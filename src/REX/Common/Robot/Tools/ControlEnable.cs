/*
 * Enables or greys out form controls, and keeps a combo box's selection across a disable and
 * enable cycle by storing the selected index in its Tag. EnableAll walks a control tree
 * recursively and sets Enabled or text colour according to each control's type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using REX.Controls.Forms;
using REX.Common.Engine.Controls;
namespace REX.Common.Robot.Tools{
    class ControlEnable{
        public static void Enable(ComboBox cb, bool enable, bool isDefMatSet){
            // Only a change from disabled to enabled restores the selection: the index saved in
            // Tag if there is one, else the first item, else nothing for an empty list.
            if (enable == true && cb.Enabled != true)
            {
                cb.BackColor = SystemColors.Window;
                if (cb.Tag != null)cb.SelectedIndex = Convert.ToInt16(cb.Tag);
                else if (cb.Items.Count > 0) cb.SelectedIndex = 0;
            }

            if (enable == false)
            {
                if (cb.SelectedIndex != -1) cb.Tag = cb.SelectedIndex;
                cb.BackColor = SystemColors.Control;
                if (isDefMatSet) cb.SelectedIndex = -1;
            }
            // With isDefMatSet true the combo stays disabled even when enable is true, though the
            // branch above may already have restored its selection and colour.
            cb.Enabled = enable && !isDefMatSet;
        }
        public static void EnableAll(Control.ControlCollection controls, bool enable){
            foreach (Control control in controls){                
                if(control is REXEditBox){
                    REXEditBox editBox=(REXEditBox)control;
                    editBox.Enabled=enable;
                }
                if(control is Label){
                    Label label=(Label)control;
                    label.ForeColor=enable?SystemColors.ControlText:SystemColors.ControlDark;
                }
                if(control is ComboBoxImage){
                    ComboBoxImage comboBox=(ComboBoxImage)control;
                    comboBox.Enabled=enable;
                }                
                if(control is System.Windows.Forms.CheckBox){
                    System.Windows.Forms.CheckBox checkBox=(System.Windows.Forms.CheckBox)control;
                    checkBox.Enabled=enable;
                    checkBox.ForeColor=enable?SystemColors.ControlText:SystemColors.ControlDark;
                }
                if(control is GroupBox){
                    GroupBox group=(GroupBox)control;
                    group.Enabled=enable;
                }
                // The recursion reaches the children of any container, so the controls inside a
                // GroupBox are also switched one by one.
                if (control.Controls.Count > 0) EnableAll(control.Controls, enable);
                
            }
        }
    }
}
