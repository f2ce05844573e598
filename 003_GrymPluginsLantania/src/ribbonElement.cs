using System.Windows.Forms;

namespace GrymPluginsLantania
{
    /// <summary>
    /// Ribbon panel that shows the figures of the selected vehicle's loaded track.
    /// </summary>
    public partial class ribbonElement : UserControl
    {
        UserDevice2 _ud;

        public ribbonElement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null (a group node was selected) clears the panel.
        /// </summary>
        public void SetUserDevice(UserDevice2 ud)
        {
            _ud = ud;
            UpdateData();
        }

        public void UpdateData()
        {
            if (_ud == null)
            {
                lbProbegValue.Text = "";
                lbSpeedValue.Text = "";
                lbMaxSpeedValue.Text = "";
                lbPowerValue.Text = "";
                lbRashodValue.Text = "";
                lbActualnValue.Text = "";
                return;
            }
            // extProbeg recomputes all five figures, so it is read before the other four.
            lbProbegValue.Text = _ud.extProbeg;
            lbSpeedValue.Text = _ud.extSpeed;
            lbMaxSpeedValue.Text = _ud.extMaxSpeed;
            lbPowerValue.Text = _ud.extPower;
            lbRashodValue.Text = _ud.extRashod;
            lbActualnValue.Text = _ud.extActualn;
        }
    }
}
