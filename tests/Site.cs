/*
 * Acts as a minimal browser for Web Forms pages: Get and Post go through one HttpClient whose
 * cookie container keeps the session, and Send stores the final address and body of each response.
 * Post rebuilds the form a browser would submit from the last page with Fields, applies the
 * changes, adds the clicked button or postback target and posts to the last address, so a Get must
 * come first. The query methods read the last page with regular expressions, and all test classes
 * run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velsavex.BTS.Tests
{
    /// <summary>
    /// A browser for the tests: keeps the session cookie, and posts a page back with all its fields
    /// and the chosen button, at the site named by the SiteUrl setting.
    /// </summary>
    public class Site
    {
        /// <summary>
        /// Paths resolve against SiteUrl by standard relative URI rules, so the setting needs a
        /// trailing slash or its last segment is replaced.
        /// </summary>
        static readonly Uri Root = new Uri(ConfigurationManager.AppSettings["SiteUrl"]);
        /// <summary>
        /// Each Site has its own cookie container and so its own session.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) };
        Uri url;
        public string Html { get; private set; }

        public static Site LogIn(string login, string password)
        {
            // Loading the login page first supplies the view state fields the post needs.
            return new Site().Get("Default.aspx").Post("ImageButton1", "txtUserLoginName=" + login, "txtPass=" + password);
        }

        public Site Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Root, path)));
        }

        /// <summary>Posts the form back by the button with this name, ID or text (or a "target:argument" postback), with the given name=value fields changed.</summary>
        public Site Post(string button, params string[] changes)
        {
            Dictionary<string, string> fields = Fields();
            foreach (string change in changes)
            {
                int eq = change.IndexOf('=');
                // Split at the first '=' so values may contain '='; a change without '=' throws.
                fields[change.Substring(0, eq)] = change.Substring(eq + 1);
            }
            // Matches the name, value or alt attribute of an input tag, taking the first match in
            // the page.
            Match input = Regex.Match(Html, "<input[^>]*(name|value|alt)=\"" + Regex.Escape(button) + "\"[^>]*>");
            Match onclick = Regex.Match(input.Value, "__doPostBack\\(&#39;(.*?)&#39;,&#39;(.*?)&#39;\\)");
            if (onclick.Success || button.Contains(":"))
            {
                // "ddlProj:" gives target ddlProj and an empty argument; splitting into at most
                // two parts lets the argument contain colons.
                string[] target = onclick.Success ? new[] { onclick.Groups[1].Value, onclick.Groups[2].Value } : button.Split(new[] { ':' }, 2);
                fields["__EVENTTARGET"] = target[0];
                fields["__EVENTARGUMENT"] = target[1];
            }
            else
            {
                Assert.True(input.Success, "no button " + button);
                string name = Attribute(input.Value, "name");
                // An image button counts as clicked by its coordinates, so it posts name.x and
                // name.y instead of a value.
                if (Attribute(input.Value, "type") == "image")
                {
                    fields[name + ".x"] = "1";
                    fields[name + ".y"] = "1";
                }
                else
                {
                    fields[name] = Attribute(input.Value, "value");
                }
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields) });
        }

        /// <summary>The name of the field with this ID in the grid row that shows the text.</summary>
        public string RowField(string rowText, string id)
        {
            // Throws when no row contains the text.
            Match row = Regex.Matches(Html, "<tr>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(rowText));
            // Grid fields are named by their container path ending in $ and the ID, such as a name
            // ending in $chb; empty when the row has no such field.
            return Regex.Match(row.Value, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        }

        /// <summary>Whether the control with this ID is rendered and not hidden.</summary>
        public bool Shows(string id)
        {
            Match tag = Regex.Match(Html, "<[^>]*id=\"" + id + "\"[^>]*>");
            // Only an inline display:none counts as hidden; a missing tag is not shown.
            return tag.Success && !tag.Value.Contains("display:none");
        }

        public string Text(string id)
        {
            // Returns the decoded text up to the element's first child tag, or an empty string
            // when the ID is absent.
            return WebUtility.HtmlDecode(Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);
        }

        public string Selected(string name)
        {
            // Matches only an option written with selected="selected" before value; empty when
            // none is.
            return Regex.Match(Select(name), "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        public string OptionValue(string name, string text)
        {
            return Regex.Match(Select(name), "value=\"([^\"]*)\">" + Regex.Escape(text) + "</option>").Groups[1].Value;
        }

        string Select(string name)
        {
            return Regex.Match(Html, "<select name=\"" + Regex.Escape(name) + "\".*?</select>", RegexOptions.Singleline).Value;
        }

        Site Send(HttpRequestMessage request)
        {
            // Redirects are followed, so RequestUri is the final address.
            HttpResponseMessage response = client.SendAsync(request).Result;
            url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            // A failing status fails the test with the returned page as message.
            Assert.True(response.IsSuccessStatusCode, Html);
            return this;
        }

        /// <summary>
        /// Builds what a browser would send before any button: text, hidden and password inputs,
        /// checked checkboxes as on, each list's selected or else first option, and each textarea's
        /// text. Radio and submit inputs are left out, as is any tag containing disabled.
        /// </summary>
        Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
                if (name != null && !input.Value.Contains("disabled") && (type == "text" || type == "hidden" || type == "password" || (type == "checkbox" && input.Value.Contains("checked"))))
                {
                    fields[name] = type == "checkbox" ? "on" : Attribute(input.Value, "value") ?? "";
                }
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>.*?</select>", RegexOptions.Singleline))
            {
                if (select.Value.Substring(0, select.Value.IndexOf('>')).Contains("disabled"))
                {
                    continue;
                }
                Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // With no option marked selected the first is posted, as a browser does for a
                // single-select list.
                option = option.Success ? option : Regex.Match(select.Value, "<option value=\"([^\"]*)\"");
                if (option.Success)
                {
                    fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(option.Groups[1].Value);
                }
            }
            foreach (Match area in Regex.Matches(Html, "<textarea name=\"([^\"]*)\"([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                if (area.Groups[2].Value.Contains("disabled"))
                {
                    continue;
                }
                fields[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[3].Value).TrimStart('\r', '\n');
            }
            return fields;
        }

        static string Attribute(string tag, string name)
        {
            // Requiring whitespace before the name stops it matching the tail of a longer
            // attribute; null when absent, which Fields uses to skip nameless inputs.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }

    /// <summary>Rows the page tests start from, made through the business layer.</summary>
    public static class Given
    {
        public static string Unique(string prefix)
        {
            // Eight hex digits of a new GUID keep names from clashing with rows from earlier runs.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A bug of a new type, level and status in a new project.</summary>
        public static Model.tblBugInfo Bug(int originator, int principal)
        {
            Model.tblBugType type = new Model.tblBugType { bugTypeName = Unique("类型") };
            Model.tblBugLevel level = new Model.tblBugLevel { bugLevelName = Unique("等级") };
            Model.tblBugStatu statu = new Model.tblBugStatu { bugStatuName = Unique("状态") };
            new BLL.tblBugType().Add(type);
            new BLL.tblBugLevel().Add(level);
            new BLL.tblBugStatu().Add(statu);
            // principal 0 is how the tests make an unassigned bug, and the description is the
            // value they later check.
            Model.tblBugInfo bug = new Model.tblBugInfo { bugName = Unique("Bug"), bugTypeID = type.bugTypeID, bugLevelID = level.bugLevelID, bugStatu = statu.bugStatuID,
                bugProjID = Project(1).projID, bugOriginator = originator, bugPrincipal = principal, bugDetail = "步骤", bugReTime = System.DateTime.Now };
            // The tests read bug.bugID afterwards, so Add must fill in the generated key.
            new BLL.tblBugInfo().Add(bug);
            return bug;
        }

        public static Model.tblUserInfo User(int role)
        {
            // Every test user gets the password the tests log in with.
            Model.tblUserInfo user = new Model.tblUserInfo { userRole = role, userName = Unique("用户"), userLoginName = Unique("login"), userLoginPass = "pw", userDepart = "研发部", userPosition = "工程师" };
            new BLL.tblUserInfo().Add(user);
            return user;
        }

        public static Model.tblProjectInfo Project(int manager)
        {
            Model.tblProjectInfo project = new Model.tblProjectInfo { projName = Unique("项目"), projPM = manager, projEdition = "1.0", projDesp = "描述" };
            new BLL.tblProjectInfo().Add(project);
            return project;
        }

        /// <summary>A user of this role who belongs to a project, and so may log in.</summary>
        public static Model.tblUserInfo Member(int role)
        {
            Model.tblUserInfo user = User(role);
            // Project membership is what lets the user log in.
            new BLL.tblMemberProject().Add(new Model.tblMemberProject { mpUserID = user.userID, mpProjID = Project(1).projID });
            return user;
        }
    }
}
