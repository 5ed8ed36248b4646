/*
 * Serves the knowledge base's grid, tree and editor requests, choosing an action from the "cmd"
 * request parameter and writing back a JavaScript object or array literal as plain text. Each
 * action copies its inputs from request parameters into fields, then calls the session's articles
 * server obtained from Shared.GetArticlesServer. Article lists are rendered by JsonEncode, and tag
 * counts as tree nodes whose ids carry an "ndx_" prefix that the GetArticlesForTag branch strips
 * again. String values go through JsEscape. Exceptions inside the action methods go to the
 * knowledge base exception policy and are replaced by an error literal rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using KnowledgeBase.BL.Interfaces;
using KnowledgeBase.BL;
using System.Web.Services;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace KowledgeBase.Web.UI
{
    /// <summary>
    /// Handler class for gird processing...
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Handler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        #region constants
        /// <summary>
        /// Generic error reply used by most actions; like the other replies, it uses single quotes,
        /// so the client must evaluate it as JavaScript rather than parse it as strict JSON.
        /// </summary>
        private const string APP_EX_JSON = "{'error':'Application exception. Check error log.'}";
        #endregion
        #region fiels
        private int start;
        private int limit;

        /// <summary>
        /// Per-request copies of request parameters; because IsReusable is false, each request gets
        /// its own instance, so these values are never seen by another request.
        /// </summary>
        private string articleId;
        private string tag;
        private string articleTitle;
        private string articleTags;
        private string articleBody;
        private string articleAuthor;

        private IArticlesServer articlesServer;
        #endregion

        #region [ IHttpHandler impl ]
        /// <summary>
        /// Deauls constructor...
        /// </summary>
        public Handler()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this handler is reusable...
        /// </summary>
        /// <value>True if it is reusable, false if not.</value>
        public bool IsReusable
        {
            get { return false; }
        }

        /// <summary>
        /// Main request handlig function...
        /// </summary>
        /// <param name="context">HttpContext of a caller.</param>
        public void ProcessRequest(HttpContext context)
        {
            HttpResponse response = context.Response;
            HttpRequest request = context.Request;

            // The content type is set first, so an unrecognised command still returns an empty
            // text/plain response.
            response.ContentType = "text/plain";

            //fill and reference the server kept in the session...
            this.articlesServer = Shared.GetArticlesServer(context);
            
            // Each command is tested by its own if statement against a different literal, so at
            // most one branch runs per request. The comparison is ordinal and case-sensitive, so
            // "getarticles" matches nothing.
            if (request.Params["cmd"] == "GetGridSettings")
            {
                response.Write(this.GetGridSettings());
            }

            if (request.Params["cmd"] == "GetArticles")
            {
                response.Write(this.GetArticles(start, limit));
            }

            if (request.Params["cmd"] == "GetArticleDetails")
            {
                this.articleId = request.Params["aid"];
                response.Write(this.GetArticleDetails(articleId));
            }

            if (request.Params["cmd"] == "GetTagCounts")
            {
                response.Write(this.GetTagCounts());
            }

            if (request.Params["cmd"] == "GetArticlesForTag")
            {
                // The tree node id arrives as "ndx_" plus the tag name, as GetTagCounts builds it,
                // and removing the first four characters turns "ndx_net" back into "net". This
                // call is outside any try block, so a missing value or one shorter than four
                // characters throws out of ProcessRequest.
                this.tag = request.Params["tag"].Remove(0, 4);
                response.Write(this.GetArticlesForTag(tag));
            }

            if (request.Params["cmd"] == "SaveArticle")
            {
                this.articleId = request.Params["aid"];
                this.articleTitle = request.Params["title"];
                this.articleBody = request.Params["body"];
                this.articleTags = request.Params["tags"];
                this.articleAuthor = request.Params["auth"];
                if (null == articleAuthor || articleAuthor.Length == 0)
                {
                    //pick up from the logon identity.
                    articleAuthor = request.LogonUserIdentity.Name;
                    int ndx = articleAuthor.LastIndexOf('\\');
                    articleAuthor = articleAuthor.Substring(ndx + 1);
                }
                response.Write(this.SaveArticle(articleId, articleTitle, articleTags, articleBody, articleAuthor));
            }

            if (request.Params["cmd"] == "DeleteArticle")
            {
                this.articleId = request.Params["aid"];
                response.Write(this.DeleteArticle(articleId));
            }
        }

        private string DeleteArticle(string articleId)
        {
            try
            {
                // A malformed id makes the Guid constructor throw FormatException, and a null id
                // throws ArgumentNullException; both are caught and produce APP_EX_JSON.
                this.articlesServer.DeleteArticle(new Guid(articleId));
                return "{result:true}";
            }
            catch (Exception ex)
            {
                // The policy's return value is not checked; the exception goes to the policy, and
                // the client gets the generic error literal.
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                return APP_EX_JSON;
            }
        }

        private string SaveArticle(string articleId, string articleTitle, string articleTags, string articleBody, string author)
        {
            try
            {
                Article newArticle = new Article();
                // A non-empty id must parse as a Guid, or the whole save fails with APP_EX_JSON; a
                // null or empty id is saved as Guid.Empty.
                if (null != articleId && articleId.Length > 0)
                {
                    newArticle.Id = new Guid(articleId);
                }
                else
                {
                    newArticle.Id = Guid.Empty;//It will be assigned by the repository...
                }

                newArticle.Title = articleTitle;
                // Leading and trailing commas are stripped, so ",net,sql," becomes "net,sql";
                // inner empty entries such as "net,,sql" are kept. A null tags parameter throws
                // here and produces APP_EX_JSON.
                newArticle.Tags = articleTags.TrimEnd(',').TrimStart(',');
                newArticle.Body = articleBody;
                newArticle.Author = author;
                this.articlesServer.SaveArticle(newArticle);
                return "{result:true}";
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                return APP_EX_JSON;
            }
        }

        private string GetArticlesForTag(string tag)
        {
            string jsonResult = string.Empty;
            try
            {
                // Unlike GetArticles, a null list goes straight to JsonEncode, whose Count access
                // throws; the catch then returns the tag-specific error literal.
                List<IArticle> articles = this.articlesServer.GetArticlesForTag(tag);
                jsonResult = JsonEncode(articles);
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                // The tag is escaped before being embedded, so a quote in it cannot end the string
                // literal.
                jsonResult = "{'error':'No articles found for tag " + JsEscape(tag) + "'}";
            }
            return jsonResult;
        }

        private string GetTagCounts()
        {
            // Returned when the server gives no tags, so the client still receives one leaf node.
            string emptyDS = "[{id: 'ndx_nodata',text: 'No data available',leaf: true,icon:'images/tag_yellow.png'}]";
            StringBuilder sb = new StringBuilder();
            string jsonResult = string.Empty;
            try
            {
                Dictionary<string, int> tags = this.articlesServer.GetTagCounts();
                if (tags != null && tags.Count > 0)
                {
                    sb.Append("[");
                    foreach (KeyValuePair<string, int> tag in tags)
                    {
                        sb.Append("{");
                        // Each tag becomes a leaf node whose id is "ndx_" plus the escaped name
                        // and whose text shows the count; net with 2 gives id 'ndx_net' and text
                        // 'net (2)'. The trailing comma is trimmed before the array is closed.
                        sb.Append(string.Format("id: 'ndx_{0}',text: '{0} ({1})',leaf: true,icon:'images/tag_yellow.png'", JsEscape(tag.Key), tag.Value));
                        sb.Append("},");
                    }
                    jsonResult = sb.ToString().TrimEnd(',') + "]";
                }
                else
                {
                    jsonResult = emptyDS;
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                jsonResult = APP_EX_JSON;
            }

            return jsonResult;
        }

        private string GetArticleDetails(string articleId)
        {
            string jsonResult = string.Empty;
            try
            {
                // A malformed id throws inside the try and returns APP_EX_JSON; a well-formed id
                // with no matching article gives the specific not-found error.
                IArticle article = articlesServer.GetArticle(new Guid(articleId));
                if (null != article)
                {
                    // Details include the full body and tags, which JsonEncode's list rows omit,
                    // and the date in the culture's short format. The id is a Guid and needs no
                    // escaping.
                    jsonResult = "{" + string.Format("'title':'{0}','author':'{1}','date':'{2}','id':'{3}','body':'{4}','tags':'{5}'",
                         JsEscape(article.Title), JsEscape(article.Author), JsEscape(article.DateCreated.ToShortDateString()), article.Id, JsEscape(article.Body), JsEscape(article.Tags)) + "}";
                }
                else
                {
                    jsonResult = "{'error':'Could not find details for Article " + JsEscape(articleId.ToString()) + "'}";
                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                jsonResult = APP_EX_JSON;
            }
            return jsonResult;
        }

        private object GetArticles(int start, int limit)
        {
            string jsonResult = string.Empty;
            try
            {
                List<IArticle> articles = articlesServer.GetAllArticles();

                // An empty list gives the same literal JsonEncode would produce for zero rows; a
                // null list throws on Count inside the try and gives APP_EX_JSON.
                if (articles.Count > 0)
                {
                    jsonResult = JsonEncode(articles);
                }
                else
                {
                    jsonResult = "{rCnt:0,rows:[]}";
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, Shared.KB_EXCEPTION_PLCY);
                jsonResult = APP_EX_JSON;
            }
            return jsonResult;
        }

        private string GetGridSettings()
        {
            StringBuilder sb = new StringBuilder();
            // The reply is a three-element array: the grid id, the column definitions and the
            // record field names. The Created column contains a call to
            // Ext.util.Format.dateRenderer, so the text works only when evaluated as JavaScript
            // with Ext JS loaded.
            sb.Append("[['articlesGrid'],[");
            sb.Append("{id:'title',header: 'Title', sortable: true, dataIndex: 'title'},");
            sb.Append("{id: 'author', header: 'Author', width: 150, sortable: true, dataIndex: 'author'},");
            sb.Append("{header: 'Created', width: 110, sortable: true, renderer: Ext.util.Format.dateRenderer('m/d/Y'),dataIndex: 'date'}");
            sb.Append("],");
            // The record fields id, title, author and date match the keys JsonEncode writes for
            // each row, so renaming either side breaks the grid's binding.
            sb.Append("[{name:'id'},{name: 'title'},{name: 'author'},{name:'date'}]");
            sb.Append("]");
            return sb.ToString();
        }

        private static string JsonEncode(List<IArticle> articles)
        {
            string jsonResult = string.Empty;
            StringBuilder sb = new StringBuilder();
            // rCnt is the row count the grid reads alongside rows; two articles give
            // "{rCnt:2,rows:[{...},{...}]}" once the final comma is trimmed.
            sb.Append("{" + string.Format("rCnt:{0},rows:[", articles.Count));
            if (articles.Count == 0)
            {
                sb.Append("]}");
                jsonResult = sb.ToString();
            }
            else
            {
                foreach (IArticle a in articles)
                {
                    // List rows carry only title, author, date and id; the date uses
                    // DateCreated.ToString() in the current culture, unlike the short date in
                    // GetArticleDetails.
                    sb.Append("{" + string.Format("'title':'{0}','author':'{1}','date':'{2}','id':'{3}'", JsEscape(a.Title), JsEscape(a.Author), JsEscape(a.DateCreated.ToString()), a.Id));
                    sb.Append("},");
                }
                jsonResult = sb.ToString().TrimEnd(',') + "]}";
            }
            return jsonResult;

        }

        private static string JsEscape(string value)
        {
            // Null becomes an empty string, so optional fields can be embedded without checks.
            if (null == value)
                return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    // Each character is handled on its own, so escaping the backslash cannot
                    // double-escape the sequences written for other characters.
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
