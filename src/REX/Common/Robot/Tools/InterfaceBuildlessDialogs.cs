/*
 * Declares two interfaces for a joint dialog. One returns the joint's main profile, left and right
 * angles, four seat profiles and connection info, and switches layouts. The other sets the layout,
 * dialog and data.
 */
using RobotOM;

namespace REX.Common.Robot.Tools
{
    public interface RassExtensionInterface
    {

        void SetVisibleLayouts();
        void CopyRightToLeft(bool enable);

        RJointProfile GetMainProfile();
        RJointProfile GetLeftAngle();
        RJointProfile GetRightAngle();
        RJointProfile GetLUSeat();
        RJointProfile GetLLSeat();
        RJointProfile GetRUSeat();
        RJointProfile GetRLSeat();
        RJointConnectionInfo GetJointInfo();
        void SwitchRowsWithColumns(bool columns2rows);
        void SetE1();

    }

    public interface RassExtensionDialInterface
    {
        void SetLayout();
        void SetDialog();
        void SetData();
    }


}
