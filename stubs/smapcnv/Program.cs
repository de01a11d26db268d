// smapcnv.exe の代替（スタブ）です。本物の変換プログラムはここでは入手できないため、
// 自分が何であるかを示す小さなウィンドウを開き、閉じられるまで残ります。
using System;
using System.Windows.Forms;

namespace SmapCnv
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Form form = new Form();
            form.Text = "smapcnv";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "smapcnv.exe の代替（スタブ）です。数値地図データの変換は行いません。";
            form.Controls.Add(label);
            // It converts nothing and only waits until its window is closed.
            Application.Run(form);
        }
    }
}
