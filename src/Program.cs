/*
 * Restores the session from the session file when it exists, else starts a new one, and runs the
 * main form with it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var session = File.Exists(App.SessionFile) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(App.SessionFile)) : new AppSession();
            Application.Run(new FrmBuyrentkenyaCom(session));
        }
    }
}
