using System.Linq;
using System.Windows.Forms;
using REX.DalbeLia.Main;
using REX.DalbeLia.Main.Robot;
using RobotOM;
using Xunit;

namespace REX.DalbeLia.Tests
{
    /// <summary>
    /// The Robot section/material and support pickers on the Geometry page list the labels the Robot host
    /// holds; "More..." asks the host to open its manager and keeps the previous choice; the Loads page's
    /// climatic loads button opens the host's snow/wind dialog.
    /// </summary>
    public class RobotPickerTests
    {
        readonly RobotApplication robot = new RobotApplication();
        readonly Extension ext;

        public RobotPickerTests()
        {
            // A section the host's database has, added to the project as a label before the plug-in starts.
            RobotLabelServer labels = robot.Project.Structure.Labels;
            labels.Store(labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "IPE 400"));
            // A support less rigid than the host's default one: held only vertically.
            IRobotLabel roller = labels.Create(IRobotLabelType.I_LT_NODAL_SUPPORT, "Roller");
            ((IRobotNodeSupportData)roller.Data).UZ = 1;
            labels.Store(roller);
            ext = Host.Start(robot);
            ext.Layout.Activate(LayoutInternalNames.Geometry2D);
        }

        ComboBox Combo(string name, string within = null)
        {
            Control parent = within == null ? ext.Layout.Current.Dialog : ext.Layout.Current.Dialog.Controls.Find(within, true).First();
            return (ComboBox)parent.Controls.Find(name, true).First();
        }
        static string[] Items(ComboBox c) => c.Items.Cast<object>().Select(i => i.ToString()).ToArray();

        [Fact]
        public void SectionPickerListsHostSectionsAndMoreOpensTheSectionManager()
        {
            ComboBox section = Combo("comboBox_Section");
            Assert.Equal(new[] { "HEA 200", "IPE 300", "IPE 400", Profiles.ItemMore }, Items(section));
            // Steel materials only: the host's concrete C25/30 is not offered for bars.
            Assert.Equal(new[] { "S235", "S355" }, Items(Combo("comboBox_Material")));

            section.SelectedItem = "IPE 300";
            section.SelectedItem = Profiles.ItemMore;

            Assert.Equal("IPE 300", section.SelectedItem);
            Assert.Contains("ShowDialog 1", robot.Calls);
        }

        [Fact]
        public void SupportPickerDefaultsToTheLeastRigidSupportAndMoreOpensTheNodeManager()
        {
            // The left support: the right one follows it while the page's symmetry is on.
            ComboBox support = Combo("comboBox_Support", "controlSupportType_Pa");
            Assert.Equal(new[] { "Fixed", "Pinned", "Roller", Profiles.ItemMore }, Items(support));
            Assert.Equal("Roller", Profiles.Instance.SupportTypesDefault);

            support.SelectedItem = "Fixed";
            support.SelectedItem = Profiles.ItemMore;

            Assert.Equal("Fixed", support.SelectedItem);
            Assert.Contains("ShowDialog " + (int)IRobotDialogId.I_DID_NODE_MANAGER, robot.Calls);
        }

        [Fact]
        public void ClimaticLoadsButtonOpensTheSnowWindDialogOnceTheLoadsAreOn()
        {
            ext.Layout.Activate(LayoutInternalNames.Loads);
            Control page = ext.Layout.Current.Dialog;
            var button = (Button)page.Controls.Find("button_ClimaticLoads", true).First();
            Assert.False(button.Enabled);

            ((CheckBox)page.Controls.Find("checkBox_ClimaticLoads", true).First()).Checked = true;
            button.PerformClick();

            Assert.Contains("SnowWind.ShowParamsDlg", robot.Calls);
        }
    }
}
