using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace ManyToMany.Tests
{
    // many.aspx as served by start.sh, read and posted back as a browser does.
    public class SitePage
    {
        public string Html;

        public static SitePage Get()
        {
            return new SitePage { Html = new WebClient().DownloadString("http://127.0.0.1:8080/many.aspx") };
        }

        // Posts the page's hidden fields, both drop-downs' values and the given name/value pairs.
        public SitePage Post(string productID, string supplierID, params string[] fields)
        {
            var form = new NameValueCollection { { "DDProduct", productID }, { "DDSupplier", supplierID } };
            foreach (Match m in Regex.Matches(Html, "type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = m.Groups[2].Value;
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            var answer = new WebClient().UploadValues("http://127.0.0.1:8080/many.aspx", form);
            return new SitePage { Html = Encoding.UTF8.GetString(answer) };
        }

        public SitePage Add(string product, string supplier)
        {
            return Post("0", "0", "TBProduct", product, "TBSupplier", supplier, "BTAdd", "Add");
        }

        public string Id(string name)
        {
            return Regex.Match(Html, "value=\"(\\d+)\">" + Regex.Escape(HttpUtility.HtmlEncode(name)) + "<").Groups[1].Value;
        }

        public string Label(string id)
        {
            return Regex.Match(Html, "id=\"" + id + "\">([^<]*)<").Groups[1].Value;
        }

        // The repeater's rows, each as "id name" with the name as the page renders it.
        public string[] Rows()
        {
            return Regex.Matches(Html, "LBRPId\\w*\">(\\d+)</span> <span id=\"\\w+\">([^<]*)<").Cast<Match>()
                .Select(m => m.Groups[1].Value + " " + m.Groups[2].Value).ToArray();
        }
    }
}
