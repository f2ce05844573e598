/*
 * The COM entry object that the Grym host creates for this plugin. It returns a fixed XML
 * description, builds the shared HeadHandler and ribbon in Initialize, tears them down in
 * Terminate and shows a settings dialog on request. The rest of the plugin reads the static
 * pHeadHandler, so it depends on Initialize having run.
 */
using System;
using System.Runtime.InteropServices;
using GrymCore;
using System.Windows.Forms; // dialogResult

namespace GrymPluginsLantania
{
    /// <summary>
    /// With no generated class interface and a fixed GUID, COM clients reach the object only
    /// through the interfaces it implements, under a stable class id.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CC98E3FB-3572-44d8-ABA5-964DCE92EFCE")]
    [ComVisible(true)]
    public class LantaniaPlugin : IGrymPlugin, IGrymPluginInfo, IGrymPluginOptions
    {
        #region Init

        // указатель для обработки клика - вынесен в публичный раздел
        internal static HeadHandler pHeadHandler;

        string _xmlInfo;

        public LantaniaPlugin()
        {
            _xmlInfo =
            @"<grym_plugin_info>
                <name>Спутниковый мониторинг транспорта LANTANIA</name>
                <tag>DGIS.LantaniaDotNET</tag>
                <description>
                    Модуль позволяет вести наблюдение за перемещением
                    транспорта в пределах города
                    Получать отчеты и др.
                </description>
                <requirements>
                    <requirement_api>API-1.4</requirement_api>
                </requirements>
                <supported_languages>
                    <language>ru</language>
                </supported_languages>
            </grym_plugin_info>";

        }
        
        #endregion

        #region IGrymPlugin Members

        /// <summary>
        /// Creates the shared HeadHandler before the ribbon, because ribbon buttons read
        /// LantaniaPlugin.pHeadHandler while they are built.
        /// </summary>
        public void Initialize(Grym pRoot,IBaseViewThread pBaseView)
        {
            try 
            {
                // инициализация tron control                
                pHeadHandler = new HeadHandler(pRoot, pBaseView);

                // загружаем созданную ленточку
                pHeadHandler.ribbon = new mRibbon();
                pHeadHandler.ribbon.CreateRibbon();
            }
            catch 
            {
                // Releases whatever was created before the failure, then rethrows so the host
                // still sees the original error.
                Terminate(); throw; 
            }            
        }

        public void Terminate()
        {
            // Initialize may fail before the handler is made.
            if (pHeadHandler != null) pHeadHandler.Terminate();
            // Forces a collection and waits for finalizers, so unreferenced COM wrappers are
            // finalized now instead of at some later collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        ///////////////////////////////////////////////////////////////////////////////
        //
        // info section
        //
        #region IGrymPluginInfo Members

        public string XMLInfo
        {
            get { return _xmlInfo; }
        }

        #endregion

        public bool OptionDialog()
        {
            using Settings fset = new Settings();

            // Returns true only when the dialog closes with OK; any other result gives false. The
            // using declaration disposes the form when the method returns.
            if (fset.ShowDialog() == DialogResult.OK) return true;
            return false;
        }
    }
}    
