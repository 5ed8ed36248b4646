/*
 * Answers posted bulletin-board requests with article and tag data as plain text in a delimited
 * format. ProcessRequest reads a numeric command from the form, gets the session's articles server
 * through Shared.GetArticlesServer, and dispatches to a search, tag lookup or tag count method.
 * Article lists go through SerializeArticlesList, which writes each article's fields separated by
 * "^~^" and ends each record with "~^~". Exceptions go to the knowledge base exception policy,
 * which decides whether they are rethrown or swallowed into an empty reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Web;
using System.Web.Services;
using KnowledgeBase.BL.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace KowledgeBase.Web.UI
{
    /// <summary>
    /// Handler for Bulletin Board.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class BBHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region constants
        /// <summary>
        /// Numeric command codes expected in the posted "cmd" value; any other number makes
        /// ProcessRequest return without writing a body.
        /// </summary>
        private const int CMD_SEARCH_ARTICLES = 1;
        private const int CMD_GET_ARTICLES_BY_TAG = 2;
        private const int CMD_GET_TAG_COUNTS = 3;

        /// <summary>
        /// The command is read from the form only, while the search phrase and tag are read from
        /// Params, which also covers the query string, cookies and server variables.
        /// </summary>
        private const string KEY_COMMAND = "cmd";
        private const string KEY_SEARCH_PHRASE = "sp";
        private const string KEY_TAG = "tg";
        #endregion

        #region fields

        /// <summary>
        /// Holds the parsed command for the current request; TryParse overwrites it on every
        /// request and sets it to 0 when parsing fails.
        /// </summary>
        private int currentCommand;
        private IArticlesServer articlesServer;

        #endregion
        #region [ IHttpHandler impl ]
        /// <summary>
        /// Gets a value indicating whether this handler is reusable...
        /// </summary>
        /// <value>True if it is reusable, false if not.</value>
        public bool IsReusable
        {
            // False means ASP.NET does not reuse an instance across requests, so the fields above
            // are never shared between requests.
            get { return false; }
        }

        /// <summary>
        /// Main handler...
        /// </summary>
        /// <param name="context">Context of a web page..</param>
        public void ProcessRequest(HttpContext context)
        {
            HttpResponse response = context.Response;
            HttpRequest request = context.Request;

            string responseString = null;
            //reading our params....
            string cmdStr = request.Form[KEY_COMMAND];
            // A missing or non-numeric command, such as "abc", fails TryParse and ends the request
            // with no body; in that case no articles server is created in the session.
            bool isValid = int.TryParse(cmdStr, out this.currentCommand);
            if (!isValid)
                return;

            this.articlesServer = Shared.GetArticlesServer(context);

            switch (this.currentCommand)
            {
                case CMD_SEARCH_ARTICLES:
                    {
                        string searchPhrase = request.Params[KEY_SEARCH_PHRASE];
                        responseString = this.SearchArticles(searchPhrase);
                        break;
                    }
                case CMD_GET_ARTICLES_BY_TAG:
                    {
                        string tg = request.Params[KEY_TAG];
                        responseString = this.GetArticlesForTag(tg);
                        break;
                    }
                case CMD_GET_TAG_COUNTS:
                    {
                        responseString = this.GetTagCounts();
                        break;
                    }
                default:
                    return;
            }


            // The command methods return an empty string rather than null when nothing is found or
            // an exception is swallowed, and that empty body is still written.
            if (null == responseString)
                return;

            response.ContentType = "text/plain";
            // Content-Length is the byte count in the response's output encoding, not the
            // character count; in UTF-8, for example, a title containing "é" adds two bytes for
            // that one character.
            int contentLength = response.Output.Encoding.GetByteCount(responseString);
            response.AppendHeader("content-length", contentLength.ToString());
            response.Write(responseString);
            // End sends the buffered output and stops all further processing of the request.
            response.End();
        }
        #endregion
       
        #region privates
        private string GetArticlesForTag(string tag)
        {
            // A null tag is passed to the exception policy, but the call's result is not acted on,
            // so execution continues into the server lookup.
            Debug.Assert(tag != null);
            if (null == tag)
                ExceptionPolicy.HandleException(new ArgumentNullException("tag"), Shared.KB_EXCEPTION_PLCY);

            string responseStr = string.Empty;
            try
            {
                List<IArticle> articles = this.articlesServer.GetArticlesForTag(tag);
                // A null list from the server produces an empty reply rather than an error.
                if (null == articles)
                    return string.Empty;
                responseStr = this.SerializeArticlesList(articles);
            }
            catch (Exception ex)
            {
                // HandleException returns true when the policy recommends a rethrow; otherwise the
                // exception is swallowed and the empty string assigned above is returned.
                if (ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY))
                    throw;
            }
            return responseStr;
        }

        private string GetTagCounts()
        {
            StringBuilder tagCounts = new StringBuilder("");

            try
            {
                Dictionary<string, int> tags = this.articlesServer.GetTagCounts();

                if (tags != null && tags.Count > 0)
                {
                    foreach (KeyValuePair<string, int> tag in tags)
                    {
                        // Each tag becomes "name^~^count~^~" in the dictionary's enumeration
                        // order; for example, tags net=2 and sql=5 give "net^~^2~^~sql^~^5~^~".
                        tagCounts.Append(string.Format("{0}^~^{1}~^~", tag.Key, tag.Value));
                    }
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY))
                    throw;
            }

            return tagCounts.ToString();
        }

        private string SearchArticles(string searchPhrase)
        {
            Debug.Assert(searchPhrase != null);
            if (null == searchPhrase)
                ExceptionPolicy.HandleException(new ArgumentNullException("searchPhrase"), Shared.KB_EXCEPTION_PLCY);
            string responseStr = string.Empty;
            try
            {
                List<IArticle> articles = articlesServer.GetArticlesForSearchPhrase(searchPhrase);
                if (null == articles)
                    return string.Empty;
                responseStr = this.SerializeArticlesList(articles);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY))
                    throw;
            }
            return responseStr;
        }

        private string SerializeArticlesList(List<IArticle> articles)
        {
            Debug.Assert(articles != null);
            if (null == articles)
                ExceptionPolicy.HandleException(new ArgumentNullException("articles"), Shared.KB_EXCEPTION_PLCY);

            StringBuilder sb = new StringBuilder("");


            foreach (IArticle a in articles)
            {
                // The body is URL-decoded first and HTML-decoded second, so both "%3Cb%3E" and
                // "&lt;b&gt;" become "<b>" before tags are stripped.
                string body = HttpUtility.HtmlDecode(HttpUtility.UrlDecode(a.Body));
                // The lazy pattern removes each run from a '<' to the next '>', including across
                // line breaks through (.|\n); for example, "<p>Hi\n<b>there</b></p>" becomes
                // "Hi\nthere", and a '<' with no later '>' is left in place.
                body = System.Text.RegularExpressions.Regex.Replace(body, @"<(.|\n)*?>", string.Empty);
                // The record holds id, title, short date, author, tags and plain body in that
                // order. The short date follows the current culture's format.
                sb.Append(string.Format("{0}^~^{1}^~^{2}^~^{3}^~^", a.Id.ToString(), a.Title, a.DateCreated.ToShortDateString(), a.Author));
                sb.Append(string.Format("{0}^~^{1}~^~", a.Tags, body));
            }
            return sb.ToString();
        }
        #endregion
    }
}
