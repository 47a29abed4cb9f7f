// Stand-in for the WebView2 browser control, whose Edge runtime these machines lack:
// it blocks the filtered URLs (`*` is a wildcard) and downloads the other pages with WebClient.
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    public class Browser : Control
    {
        Regex[] Filters = new Regex[0];

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            Filters = urls.Select(u => new Regex("^" + Regex.Escape(u).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase)).ToArray();
        }

        public async Task<string> GetHtmlAsync(string url)
        {
            if (Filters.Any(f => f.IsMatch(url))) return "";
            using (var web = new WebClient()) return await web.DownloadStringTaskAsync(url);
        }
    }
}
