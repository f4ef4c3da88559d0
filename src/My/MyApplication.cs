/*
 * Starts the Windows Forms program through the Visual Basic application framework: Main passes its
 * arguments to MyProject.Application.Run, which uses the constructor's settings and asks
 * OnCreateMainForm for Form1 as the main form.
 */
namespace APProtect.My
{
    internal partial class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        [System.STAThread()]
        [System.Diagnostics.DebuggerHidden()]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public MyApplication() : base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
        {
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            // The process ends once the main form closes, even if other forms are still open.
            ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.Form1;
        }
    }
}
