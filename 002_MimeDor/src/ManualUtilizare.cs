using System.Windows.Forms;

namespace MimeDor
{
    public class ManualUtilizare
    {

        public ManualUtilizare()
        {

        }

        /// <summary>
        /// The url is passed to explorer.exe (under Mono, xdg-open) as its argument, so the shell
        /// decides which program opens it.
        /// </summary>
        public void Show(string url)
        {
            
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = System.Type.GetType("Mono.Runtime") == null ? "explorer.exe" : "xdg-open";
            process.StartInfo.Arguments = url;
            process.Start();  
        }        
    }
}
