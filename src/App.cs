/*
 * Shares process-wide state: the session file path, a timestamped console logger, and BaseConfig,
 * which gives each config type one static instance that CT.Current exposes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public static class App
    {
        public static List<Form> TranslateForms = new List<Form>();
        /// <summary>
        /// Relative, so it resolves against the working directory; the tests point it at a
        /// temporary folder.
        /// </summary>
        public static string SessionFile = "session.json";

        public static void Debug(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + message);
        }
    }

    public class BaseConfig<T> where T : new()
    {
        /// <summary>
        /// Each closed BaseConfig&lt;X&gt; has its own static field, so CT.Current is one shared
        /// CT.
        /// </summary>
        public static T Current = new T();
    }

    public class CT : BaseConfig<CT>
    {
        public string Start = "Start", Stop = "Stop", Options = "Options", Filters = "Filters";
        public string Login = "Login", Username = "Username", Password = "Password";
        public string IsSaveOnlyHasPhone = "Save only with phone", Interval = "Interval";
        public string GetList = "Get list", NextPage = "Next page", GetDetail = "Get detail", Seconds = "seconds";
        public string FilterBlockedUrls = "Blocked URLs", ResetDefault = "Reset default", PhoneInitial = "Phone initials";
    }

    public class FrmWithCallBack : UIForm { }
}
