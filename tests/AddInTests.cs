/*
 * Drives the add-in through the stub host: one test calls the startup object directly, and the
 * others open a HostForm on the Config.esaddin beside the add-in assembly and click its first
 * toolbar item. The converter process started by a click is read through Converter, a private
 * subclass that exposes ExecSmapCnv's static _process field. Tests use that field to check that
 * the process runs, to kill it, and to compare it before and after a click. The tests share static
 * state (the startup object's hooks and _process) and also the smapcnv.exe file, so they rely on
 * running one after another.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using OBVOZO.ArcGIS.SMapConverter;
using OBVOZO.ArcGIS.SMapConverter.Internal;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 起動中のプロセスと起動オブジェクトを共有するため、同じクラスで順に実行します。
    /// </summary>
    public class AddInTests
    {
        /// <summary>
        /// Config.esaddin and smapcnv.exe are expected in this directory, the one the add-in
        /// assembly was loaded from.
        /// </summary>
        private static readonly string s_dir = Path.GetDirectoryName(typeof(ExecSmapCnv).Assembly.Location);

        /// <summary>
        /// Subclassed only to reach the static _process field, which holds the converter process
        /// the add-in started.
        /// </summary>
        private sealed class Converter : ExecSmapCnv
        {
            public static Process Process
            {
                get
                {
                    return _process;
                }
            }
        }

        private static HostForm Open(string application)
        {
            HostForm form = new HostForm(application, Path.Combine(s_dir, "Config.esaddin"));
            form.Show();
            return form;
        }

        [Fact]
        public void StartupObjectRegistersHooksOnceEachAndShutdownClearsThem()
        {
            AddInStartupObject startup = new AddInStartupObject();
            GxApplication catalog = new GxApplication();
            MxApplication map = new MxApplication();
            Assert.True(startup.CallInitialize(catalog));
            Assert.Same(startup, AddInStartupObject.GetThis());
            // Both later calls return false, yet the asserts below show that the ArcMap hook is
            // still recorded, one per interface type.
            Assert.False(new AddInStartupObject().CallInitialize(map));
            Assert.False(startup.CallInitialize(map));
            Assert.Same(catalog, AddInStartupObject.GetHook<IGxApplication>());
            Assert.Same(map, AddInStartupObject.GetHook<IMxApplication>());
            // Both hooks implement IApplication, and the catalog, registered first, is the one
            // returned.
            Assert.Same(catalog, AddInStartupObject.GetHook<IApplication>());
            // Neither hook implements IEditor, so there is nothing to return.
            Assert.Null(AddInStartupObject.GetHook<IEditor>());
            startup.CallShutdown();
            Assert.Null(AddInStartupObject.GetThis());
            Assert.Null(AddInStartupObject.GetHook<IGxApplication>());
        }

        [Fact]
        public void CatalogButtonStartsConverterAndIsGreyedWhileItRuns()
        {
            using (HostForm form = Open("ArcCatalog"))
            {
                ToolStripItem button = form.ToolStrip.Items[0];
                // PerformClick runs the button's OnClick synchronously, which starts the stub
                // smapcnv.exe.
                button.PerformClick();
                Process converter = Converter.Process;
                Assert.False(converter.HasExited);
                // UpdateButtons copies each button's Enabled after OnUpdate, so the item turns
                // grey while the process runs and is enabled again once it has exited.
                form.UpdateButtons();
                Assert.False(button.Enabled);
                converter.Kill();
                converter.WaitForExit();
                form.UpdateButtons();
                Assert.True(button.Enabled);
                form.Close();
            }
        }

        [Fact]
        public void MissingConverterShowsErrorAndStartsNothing()
        {
            string exe = Path.Combine(s_dir, "smapcnv.exe");
            // Renaming the executable makes the launch fail, and finally moves it back even when
            // an assert fails, so later tests still find it.
            File.Move(exe, exe + ".away");
            try
            {
                using (HostForm form = Open("ArcCatalog"))
                {
                    Process before = Converter.Process;
                    string caption = null;
                    // The error dialog is modal and blocks PerformClick. This timer is dispatched
                    // by the dialog's message loop, so it can record and close any form other than
                    // the host.
                    Timer timer = new Timer();
                    timer.Interval = 100;
                    timer.Tick += delegate
                    {
                        // The forms are copied to a list first because closing one changes
                        // Application.OpenForms during the loop.
                        foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                        {
                            if (open != form)
                            {
                                caption = open.Text;
                                open.Close();
                            }
                        }
                    };
                    timer.Start();
                    form.ToolStrip.Items[0].PerformClick();
                    timer.Stop();
                    Assert.Equal("エラー", caption);
                    // A failed launch must leave the stored process unchanged.
                    Assert.Same(before, Converter.Process);
                    form.Close();
                }
            }
            finally
            {
                File.Move(exe + ".away", exe);
            }
        }

        [Fact]
        public void MapButtonStartsConverter()
        {
            using (HostForm form = Open("ArcMap"))
            {
                form.ToolStrip.Items[0].PerformClick();
                Process converter = Converter.Process;
                Assert.False(converter.HasExited);
                converter.Kill();
                converter.WaitForExit();
                form.Close();
            }
        }
    }
}
