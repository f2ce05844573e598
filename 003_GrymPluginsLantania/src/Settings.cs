using System;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    /// <summary>
    /// The plugin's settings dialog: login, password, track interval and the number of vehicles
    /// shown at once, kept in Properties.Settings.
    /// </summary>
    public partial class Settings : Form
    {
        /// <summary>
        /// Stored login; "&lt;&lt;login&gt;&gt;" until the user has entered one, which Connect
        /// checks for.
        /// </summary>
        public static string Login
        {
            get { return Properties.Settings.Default.login; }
        }

        public static string Password
        {
            get { return Properties.Settings.Default.password; }
        }

        public Settings()
        {
            InitializeComponent();

            tbLogin.Text = Properties.Settings.Default.login;
            tbPassword.Text = Properties.Settings.Default.password;
            nudIntervalMinute.Value = Properties.Settings.Default.IntervalMinute;
            nudMaxVisibleCars.Value = Properties.Settings.Default.MaxVisibleCars;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.login = tbLogin.Text;
            Properties.Settings.Default.password = tbPassword.Text;
            Properties.Settings.Default.IntervalMinute = (int)nudIntervalMinute.Value;
            Properties.Settings.Default.MaxVisibleCars = (int)nudMaxVisibleCars.Value;
            Properties.Settings.Default.Save();
        }
    }
}
