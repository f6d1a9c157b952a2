using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

// MaterialByShopEdit.aspx as served by test.sh, driven as a browser drives it: each postback
// sends back the hidden fields, the chosen list items and the ticked boxes of the last response.
public class CPage
{
    HttpClient objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    string url;
    public string Html;

    // A grid row: its check box's name, whether it is ticked, and its ID cell.
    const string Row = "name=\"([^\"]+ckID)\"( checked=\"checked\")?[^>]*>\\s*</td><td>([^<]*)</td>";

    public CPage(string query)
    {
        url = "http://127.0.0.1:8080/MaterialByShopEdit.aspx?" + query;
        Html = objClient.GetStringAsync(url).Result;
    }

    public void PostBack(string target, Dictionary<string, string> fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
        {
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        }
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
        {
            List<string> values = Options(m.Groups[1].Value);
            Match selected = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            form[m.Groups[1].Value] = selected.Success ? selected.Groups[1].Value : values[0];
        }
        foreach (Match m in Regex.Matches(Html, Row))
        {
            if (m.Groups[2].Success)
            {
                form[m.Groups[1].Value] = "on";
            }
        }
        form["__EVENTTARGET"] = target;
        foreach (KeyValuePair<string, string> field in fields)
        {
            form[field.Key] = field.Value;
        }
        HttpResponseMessage response = objClient.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        Html = response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
    }

    public void Choose(string list, string value)
    {
        PostBack(list, new Dictionary<string, string> { { list, value } });
    }

    // Ticks the grid rows of the given material IDs and presses Add.
    public void Add(params string[] materialIDs)
    {
        Dictionary<string, string> fields = new Dictionary<string, string> { { "bntOk", "Add" } };
        foreach (Match m in Regex.Matches(Html, Row))
        {
            if (System.Array.IndexOf(materialIDs, m.Groups[3].Value) >= 0)
            {
                fields[m.Groups[1].Value] = "on";
            }
        }
        PostBack("", fields);
    }

    // The values of a list in the last response, prompt first; empty when the list is not shown.
    public List<string> Options(string list)
    {
        List<string> values = new List<string>();
        Match select = Regex.Match(Html, "<select name=\"" + list + "\".*?</select>", RegexOptions.Singleline);
        foreach (Match m in Regex.Matches(select.Value, "<option (?:selected=\"selected\" )?value=\"([^\"]*)\""))
        {
            values.Add(m.Groups[1].Value);
        }
        return values;
    }

    // The ID cell of each grid row, with whether its box is ticked.
    public Dictionary<string, bool> Grid()
    {
        Dictionary<string, bool> rows = new Dictionary<string, bool>();
        foreach (Match m in Regex.Matches(Html, Row))
        {
            rows[m.Groups[3].Value] = m.Groups[2].Success;
        }
        return rows;
    }

    // The startup script of the last response, or "" when there is none.
    public string Script()
    {
        int end = Html.LastIndexOf("Sys.Application.initialize();");
        int start = Html.LastIndexOf("//<![CDATA[", end) + "//<![CDATA[".Length;
        return Html.Substring(start, end - start).Trim();
    }
}
