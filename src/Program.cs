/*
 * Main picks the job from the first argument after the program path, so at least one argument is
 * needed. UPLOADFILE runs clsUploadFile with no window, and ETAXPAY fills a form with a docked
 * WebBrowser, hands that browser to clsETAXPAY and then shows the form. Any other value does
 * nothing.
 */
using System;
using System.Windows.Forms;

namespace GalneRix
{
    /// <summary>
    /// Start: args[1] is the form type (ETAXPAY or UPLOADFILE), args[2] the parameter file.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            clsConstant.args = Environment.GetCommandLineArgs();
            clsConstant.FormType = clsConstant.args[1];
            if (clsConstant.FormType == "UPLOADFILE")
            {
                new clsUploadFile();
            }
            else if (clsConstant.FormType == "ETAXPAY")
            {
                Form frmMain = new Form();
                WebBrowser webBrowser = new WebBrowser();
                webBrowser.Dock = DockStyle.Fill;
                frmMain.Controls.Add(webBrowser);
                try
                {
                    // If clsETAXPAY throws while it is being built, its message is shown and Main
                    // returns before Application.Run, so the form never opens.
                    new clsETAXPAY(webBrowser);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                Application.Run(frmMain);
            }
        }
    }
}
