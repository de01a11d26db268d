/*
 * Defines the add-in button that launches smapcnv.exe from the folder holding this assembly. The
 * button stays disabled while the launched process is still running. The Map variant inherits
 * everything, including the static process field. A conversion started from either button
 * therefore greys out both until it exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;

namespace OBVOZO.ArcGIS.SMapConverter
{

    /// <summary>
    /// アプリケーションのメイン処理を行うアドインクラス
    /// </summary>
    public class ExecSmapCnv : ESRI.ArcGIS.Desktop.AddIns.Button
    {

        /// <summary>
        /// Static, so one running process is shared by every instance of both button classes. It
        /// stays null until the first successful launch.
        /// </summary>
        protected static Process _process;

        public ExecSmapCnv()
        {
        }

        /// <summary>
        /// アドインクラスの起動イベント
        /// </summary>
        protected override void OnClick()
        {
            try
            {
                // The executable is looked up next to the add-in assembly, not in the working
                // directory. If it is absent, an error box shows the full path.
                string dir = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
                string exe = Path.Combine( dir, "smapcnv.exe" );
                if ( File.Exists( exe ) )
                {
                    _process = Process.Start( exe );
                }
                else
                {
                    MessageBox.Show( "実行ファイル[" + exe + "]が見つかりません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            catch ( Exception ex )
            {
                // Any failure, for example from Process.Start, is shown to the user as the full
                // exception text rather than propagated to the host.
                MessageBox.Show( ex.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// コマンドの有効状態をチェック
        /// </summary>
        protected override void OnUpdate()
        {
            // プロセスが生きている間は無効（グレーアウト）
            this.Enabled = _process == null || _process.HasExited;
        }

    }

    public class ExecSmapCnvMap : ExecSmapCnv
    {

        public ExecSmapCnvMap()
            : base()
        {
        }

    }

}
