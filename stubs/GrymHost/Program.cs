// The start of the map program stand-in: it opens the host window with the plug-in loaded.
using System;
using System.Windows.Forms;
using GrymPluginsLantania;

namespace GrymHost
{
    public static class Program
    {
        /// <summary>
        /// The host window with the plug-in created and initialised, as the program does at start.
        /// </summary>
        public static HostForm CreateHost()
        {
            HostForm form = new HostForm();
            form.LoadPlugin(new LantaniaPlugin());
            return form;
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CreateHost());
        }
    }
}
