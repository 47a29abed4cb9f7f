/*
 * Defines the session kept as JSON: user settings, a resume marker, a timestamp and the scraped
 * URL and phone rows; the JsonIgnore flags are runtime-only and come back false after every load.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obsalin
{
    public class AppSettings
    {
        public string Username = "";
        public string Password = "";
        public string FilterPhoneInitial = "";
        /// <summary>
        /// Equals the first entry of the settings form's PhoneFormat list.
        /// </summary>
        public string PhoneFormat = "0812xxx (0)";
        public bool IsSaveOnlyHasPhone;
        public int IntervalListMin = 3;
        public int IntervalListMax = 5;
        public int IntervalNextPageMin = 3;
        public int IntervalNextPageMax = 5;
        public int IntervalDetailMin = 3;
        public int IntervalDetailMax = 7;
        public string FilterUrls = "";
    }

    public class AppSession
    {
        public AppSettings Cfg = new AppSettings();
        /// <summary>
        /// When not null, the main form offers Continue; a completed run leaves it null in the
        /// saved file.
        /// </summary>
        public string LastProcess;
        public DateTime LastUpdate;
        public AppResult Result = new AppResult();
        [JsonIgnore] public bool IsProcessing;
        [JsonIgnore] public bool IsStopScroll;
    }

    public class AppResult
    {
        public List<ResultData> Datas = new List<ResultData>();
    }

    public class ResultData
    {
        public string Url;
        public string Phone;
    }
}
