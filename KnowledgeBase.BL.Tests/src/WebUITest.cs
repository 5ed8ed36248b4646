/*
 * Drives the web application over HTTP. The class initializer runs start.sh on port 8180 and polls
 * Default.aspx until it answers, and the class cleanup stops that process. Tests send commands to
 * Handler.ashx by GET or form POST, and to BBHandler.ashx by POST, then compare the text replies
 * with expected fragments. Each test that needs data creates its own article through
 * SaveNewArticle, which also reads the new id back from the GetArticles listing, and then removes
 * it with DeleteArticle. So tests share only the running server and its database.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace KowledgeBase.Web.UI.Tests
{
    /// <summary>
    /// Tests of the web application's commands over HTTP, served by start.sh as the README starts
    /// it (on the database server that Web.config names).
    /// </summary>
    [TestClass()]
    public class WebUITest
    {
        /// <summary>
        /// The port here must match the argument given to start.sh when the server is started.
        /// </summary>
        private const string BASE_URL = "http://127.0.0.1:8180/";
        private static Process server;

        [ClassInitialize()]
        public static void StartServer(TestContext testContext)
        {
            // Walks up from the test binaries' folder to the first directory that holds start.sh;
            // the trailing slash is trimmed so that GetDirectoryName drops a whole folder each
            // time.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));

            server = Process.Start(new ProcessStartInfo("bash", "start.sh 8180") { WorkingDirectory = root, UseShellExecute = false });
            // 240 tries with a 500 ms pause after each failure give the application about two
            // minutes to come up before the class fails.
            for (int i = 0; i < 240; i++)
            {
                try
                {
                    Get("Default.aspx");
                    return;
                }
                catch (WebException)
                {
                    // Only a WebException, such as a refused connection while the server starts,
                    // leads to another try; any other error ends the initializer at once.
                    System.Threading.Thread.Sleep(500);
                }
            }
            Assert.Fail("The web application did not start.");
        }

        [ClassCleanup()]
        public static void StopServer()
        {
            // Sends SIGTERM to the bash process started above, then waits for both the kill
            // command and that process to end.
            Process.Start("kill", "-TERM " + server.Id).WaitForExit();
            server.WaitForExit();
        }

        private static string Get(string path)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(BASE_URL + path);
        }

        private static string Post(string handler, params string[] fields)
        {
            NameValueCollection form = new NameValueCollection();
            // Fields come as name, value pairs; an odd count throws at fields[i + 1].
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(fields[i], fields[i + 1]);
            using (WebClient client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(BASE_URL + handler, form));
        }

        /// <summary>
        /// Saves a new article through Handler.ashx and returns the id that GetArticles lists for it.
        /// </summary>
        private static string SaveNewArticle(string title, string tags)
        {
            // An empty aid saves a new article; the reply gives no id, so it is found in the
            // listing below.
            Assert.AreEqual("{result:true}", Post("Handler.ashx", "cmd", "SaveArticle", "aid", "", "title", title,
                "body", "Body of " + title, "tags", tags, "auth", "webauthor"));
            // The title goes into the pattern unescaped, and 'id' must follow 'title' within the
            // same object, with no closing brace between them.
            Match m = Regex.Match(Get("Handler.ashx?cmd=GetArticles"), "'title':'" + title + "'[^}]*'id':'([^']+)'");
            Assert.IsTrue(m.Success);
            return m.Groups[1].Value;
        }

        private static void DeleteArticle(string id)
        {
            Assert.AreEqual("{result:true}", Get("Handler.ashx?cmd=DeleteArticle&aid=" + id));
        }

        [TestMethod()]
        public void DefaultPageTest()
        {
            string page = Get("Default.aspx");
            StringAssert.Contains(page, "id=\"form1\"");
            StringAssert.Contains(page, "id=\"Image1\" src=\"images/blank.png\"");
        }

        [TestMethod()]
        public void GetGridSettingsTest()
        {
            StringAssert.StartsWith(Get("Handler.ashx?cmd=GetGridSettings"), "[['articlesGrid'],[{id:'title'");
        }

        [TestMethod()]
        public void GetArticlesTest()
        {
            string id = SaveNewArticle("Web list", "WebList");
            StringAssert.Contains(Get("Handler.ashx?cmd=GetArticles"), "'title':'Web list','author':'webauthor'");
            DeleteArticle(id);
        }

        [TestMethod()]
        public void SaveArticleTest()
        {
            string id = SaveNewArticle("Web save", ",WebSave,");
            // Saving under an existing aid updates the title, body and tags, but the checks below
            // expect the author to stay webauthor, although other is sent.
            Assert.AreEqual("{result:true}", Post("Handler.ashx", "cmd", "SaveArticle", "aid", id, "title", "Web saved",
                "body", "New body", "tags", "WebSaved", "auth", "other"));
            string details = Get("Handler.ashx?cmd=GetArticleDetails&aid=" + id);
            StringAssert.Contains(details, "'title':'Web saved','author':'webauthor'");
            StringAssert.Contains(details, "'body':'New body','tags':'WebSaved'");
            DeleteArticle(id);
        }

        [TestMethod()]
        public void GetArticleDetailsTest()
        {
            string id = SaveNewArticle("Web details", "WebDetails");
            StringAssert.Contains(Get("Handler.ashx?cmd=GetArticleDetails&aid=" + id),
                "'id':'" + id + "','body':'Body of Web details','tags':'WebDetails'");
            DeleteArticle(id);

            // Once the article is deleted, asking for its details gives an error object that names
            // the id.
            Assert.AreEqual("{'error':'Could not find details for Article " + id + "'}", Get("Handler.ashx?cmd=GetArticleDetails&aid=" + id));
        }

        [TestMethod()]
        public void GetTagCountsTest()
        {
            string id = SaveNewArticle("Web tags", "WebTagA, WebTagB");
            string tags = Get("Handler.ashx?cmd=GetTagCounts");
            // Tag nodes get an id of ndx_ plus the tag, and the count appears in parentheses in
            // the text.
            StringAssert.Contains(tags, "{id: 'ndx_WebTagA',text: 'WebTagA (1)',leaf: true,icon:'images/tag_yellow.png'}");
            StringAssert.Contains(tags, "{id: 'ndx_WebTagB',text: 'WebTagB (1)'");
            DeleteArticle(id);
        }

        [TestMethod()]
        public void GetArticlesForTagTest()
        {
            string id = SaveNewArticle("Web tag", "WebOne, WebTag");
            // This handler takes the tag in its ndx_ form, as the tag nodes carry it. rCnt:1 means
            // only the article saved here carries WebTag.
            string articles = Get("Handler.ashx?cmd=GetArticlesForTag&tag=ndx_WebTag");
            StringAssert.StartsWith(articles, "{rCnt:1,rows:[{'title':'Web tag'");
            DeleteArticle(id);
        }

        [TestMethod()]
        public void DeleteArticleTest()
        {
            string id = SaveNewArticle("Web delete", "WebDelete");
            DeleteArticle(id);
            Assert.IsFalse(Get("Handler.ashx?cmd=GetArticles").Contains(id));
            // Deleting an id that no longer exists gives the generic application error, not a
            // not-found message.
            Assert.AreEqual("{'error':'Application exception. Check error log.'}", Get("Handler.ashx?cmd=DeleteArticle&aid=" + id));
        }

        [TestMethod()]
        public void BulletinBoardSearchTest()
        {
            string id = SaveNewArticle("Web search", "WebSearch");
            // Command 1 searches by phrase. Fields come in the order id, title, date, author,
            // tags, body, joined by ^~^, and each record ends with ~^~. The date matches only if
            // the server and the test share a culture and a calendar day.
            Assert.AreEqual(id + "^~^Web search^~^" + DateTime.Now.ToShortDateString() + "^~^webauthor^~^WebSearch^~^Body of Web search~^~",
                Post("BBHandler.ashx", "cmd", "1", "sp", "of Web search"));
            DeleteArticle(id);
        }

        [TestMethod()]
        public void BulletinBoardArticlesForTagTest()
        {
            string id = SaveNewArticle("Web board tag", "WebBoard");
            // Command 2 takes the plain tag name, without the ndx_ prefix that Handler.ashx uses.
            StringAssert.StartsWith(Post("BBHandler.ashx", "cmd", "2", "tg", "WebBoard"), id + "^~^Web board tag^~^");
            DeleteArticle(id);
        }

        [TestMethod()]
        public void BulletinBoardTagCountsTest()
        {
            string id = SaveNewArticle("Web board counts", "WebCountA, WebCountB");
            // Command 3 lists each tag as name^~^count, followed by ~^~.
            StringAssert.Contains(Post("BBHandler.ashx", "cmd", "3"), "WebCountA^~^1~^~WebCountB^~^1~^~");
            DeleteArticle(id);
        }
    }
}
