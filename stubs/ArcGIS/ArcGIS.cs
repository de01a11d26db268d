// ArcGIS Desktop の代替（スタブ）です。ArcCatalog または ArcMap を演じるホストプログラムで、
// 「ArcGIS.exe ArcCatalog|ArcMap <Config.esaddin のパス>」で起動します。マニフェストを読んで
// アドインを読み込み、そのアプリケーションのボタンをツールバーに並べます。
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using AddInButton = ESRI.ArcGIS.Desktop.AddIns.Button;

namespace ESRI.ArcGIS
{
    /// <summary>
    /// ホストのアプリケーションオブジェクトです。文書も拡張機能も持ちません。
    /// </summary>
    public class HostApplication : IApplication
    {
        public IDocument Document
        {
            get
            {
                // Always null in this stub, whereas ArcGIS returns the application's open document
                // (an IMxDocument in ArcMap).
                return null;
            }
        }

        public object FindExtensionByCLSID(UID extensionCLSID)
        {
            // Always null in this stub, whereas ArcGIS returns the loaded extension that matches
            // the CLSID.
            return null;
        }
    }

    public class GxApplication : HostApplication, IGxApplication
    {
    }

    public class MxApplication : HostApplication, IMxApplication
    {
    }

    /// <summary>
    /// ホストのメインウィンドウです。
    /// </summary>
    public class HostForm : Form
    {
        public readonly ToolStrip ToolStrip = new ToolStrip();

        private readonly Dictionary<ToolStripItem, AddInButton> m_buttons = new Dictionary<ToolStripItem, AddInButton>();

        public HostForm(string application, string manifest)
        {
            Text = application;
            XNamespace ns = "http://schemas.esri.com/Desktop/AddIns";
            XElement addIn = XDocument.Load(manifest).Root.Element(ns + "AddIn");
            string library = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifest)), (string)addIn.Attribute("library"));
            Assembly assembly = Assembly.LoadFrom(library);
            AddInEntryPoint startup = null;
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsDefined(typeof(StartupObjectAttribute), false))
                {
                    startup = (AddInEntryPoint)Activator.CreateInstance(type);
                }
            }
            startup.CallInitialize(application == "ArcMap" ? (object)new MxApplication() : new GxApplication());
            // Only Button elements under Commands become toolbar items here, whereas ArcGIS also
            // loads tools, extensions and other add-in kinds from the manifest.
            foreach (XElement element in addIn.Element(ns + application).Element(ns + "Commands").Elements(ns + "Button"))
            {
                AddInButton button = (AddInButton)assembly.CreateInstance((string)addIn.Attribute("namespace") + "." + (string)element.Attribute("class"));
                ToolStripItem item = ToolStrip.Items.Add((string)element.Attribute("caption"));
                item.Click += delegate { button.CallClick(); };
                m_buttons.Add(item, button);
            }
            Controls.Add(ToolStrip);
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate { UpdateButtons(); };
            timer.Start();
            FormClosed += delegate
            {
                timer.Stop();
                startup.CallShutdown();
            };
        }

        /// <summary>
        /// 各ボタンの OnUpdate を呼び、無効なボタンをグレーアウトします。
        /// </summary>
        public void UpdateButtons()
        {
            foreach (KeyValuePair<ToolStripItem, AddInButton> pair in m_buttons)
            {
                pair.Value.CallUpdate();
                pair.Key.Enabled = pair.Value.Enabled;
            }
        }

        [STAThread]
        private static void Main(string[] args)
        {
            Application.Run(new HostForm(args[0], args[1]));
        }
    }
}
