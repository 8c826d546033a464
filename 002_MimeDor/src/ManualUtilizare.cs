using System.Windows.Forms;

namespace MimeDor
{
    public class ManualUtilizare
    {

        public ManualUtilizare()
        {

        }

        /// <summary>
        /// The url is passed to explorer.exe as its argument, so the shell decides which program
        /// opens it.
        /// </summary>
        public void Show(string url)
        {
            
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "explorer.exe";
            process.StartInfo.Arguments = url;
            process.Start();  
        }        
    }
}
