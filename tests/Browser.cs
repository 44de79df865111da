using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// One test at a time: some tests count the site's open database connections, which another test's requests would add to.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What a user's browser does with the site: keeps the session cookie, follows redirects,
// and posts a page's form back with what it shows, the fields typed in and the control clicked.
public class Browser
{
    private static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
    private readonly HttpClient objHttp = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public const string OpenConnections = "SELECT COUNT(*) FROM information_schema.PROCESSLIST WHERE USER = 'webadmin'";
    public string Html = "";
    public Uri Address;

    public static Browser SignIn(string strUserId)
    {
        Browser objBrowser = new Browser();
        objBrowser.Send(HttpMethod.Post, new Uri(Site, "stubs/SignIn.aspx"), new Dictionary<string, string> { { "UserID", strUserId }, { "GroupId", "G1" } });
        return objBrowser;
    }

    public void Open(string strPath)
    {
        Send(HttpMethod.Get, new Uri(Site, strPath), null);
    }

    // Types arrTyped (field name ends, then values) and clicks the button whose name ends with strButton.
    public void Click(string strButton, params string[] arrTyped)
    {
        Dictionary<string, string> dicForm = FormFields();
        for (int i = 0; i < arrTyped.Length; i += 2)
        {
            dicForm[FieldName(dicForm, arrTyped[i])] = arrTyped[i + 1];
        }
        Match objButton = Regex.Match(Html, "<input type=\"submit\" name=\"([^\"]*\\$" + strButton + ")\" value=\"([^\"]*)\"");
        dicForm[objButton.Groups[1].Value] = objButton.Groups[2].Value;
        PostBack(dicForm);
    }

    public void ClickMenu(string strText)
    {
        Match objLink = Regex.Match(Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + strText + "</a>");
        Dictionary<string, string> dicForm = FormFields();
        dicForm["__EVENTTARGET"] = objLink.Groups[1].Value;
        dicForm["__EVENTARGUMENT"] = objLink.Groups[2].Value;
        PostBack(dicForm);
    }

    // What the browser would post for the field (input or list) whose name ends with strName.
    public string Value(string strName)
    {
        Dictionary<string, string> dicForm = FormFields();
        return dicForm[FieldName(dicForm, strName)];
    }

    public bool Disabled(string strButton)
    {
        return Regex.IsMatch(Html, "<input type=\"submit\" name=\"[^\"]*\\$" + strButton + "\"[^>]*disabled=\"disabled\"");
    }

    // Runs a query on the site's database as MariaDB's root, over its socket, and gives its result as text.
    public static string Db(string strQuery)
    {
        ProcessStartInfo objStart = new ProcessStartInfo("mariadb", new[] { "-N", "-B", "modifyuser", "-e", strQuery }) { RedirectStandardOutput = true };
        using (Process objProcess = Process.Start(objStart))
        {
            string strOut = objProcess.StandardOutput.ReadToEnd();
            objProcess.WaitForExit();
            return strOut.TrimEnd('\n');
        }
    }

    private Dictionary<string, string> FormFields()
    {
        Dictionary<string, string> dicForm = new Dictionary<string, string>();
        foreach (Match objField in Regex.Matches(Html, "<input [^>]*>"))
        {
            string strName = Regex.Match(objField.Value, "name=\"([^\"]*)\"").Groups[1].Value;
            if (strName != "" && !objField.Value.Contains("type=\"submit\""))
            {
                dicForm[strName] = WebUtility.HtmlDecode(Regex.Match(objField.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
        }
        foreach (Match objSelect in Regex.Matches(Html, "<select [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            Match objOption = Regex.Match(objSelect.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            dicForm[objSelect.Groups[1].Value] = WebUtility.HtmlDecode((objOption.Success ? objOption : Regex.Match(objSelect.Groups[2].Value, "<option value=\"([^\"]*)\"")).Groups[1].Value);
        }
        return dicForm;
    }

    private static string FieldName(Dictionary<string, string> dicForm, string strName)
    {
        return dicForm.Keys.Single(k => k.EndsWith("$" + strName));
    }

    private void PostBack(Dictionary<string, string> dicForm)
    {
        string strAction = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        Send(HttpMethod.Post, new Uri(Address, strAction), dicForm);
    }

    private void Send(HttpMethod objMethod, Uri objUri, Dictionary<string, string> dicForm)
    {
        HttpRequestMessage objRequest = new HttpRequestMessage(objMethod, objUri);
        if (dicForm != null)
        {
            objRequest.Content = new FormUrlEncodedContent(dicForm);
        }
        HttpResponseMessage objResponse = objHttp.Send(objRequest);
        Html = objResponse.Content.ReadAsStringAsync().Result;
        Address = objResponse.RequestMessage.RequestUri;
        Assert.True(objResponse.IsSuccessStatusCode, objUri + ": " + (int)objResponse.StatusCode);
    }
}
