/*
 * Holds the exception policy name the handlers share and builds or reuses the per-session articles
 * server.
 */
using System;
using System.Web;
using KnowledgeBase.BL.Interfaces;
using KnowledgeBase.BL;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using KowledgeBase.Web.UI.Properties;

namespace KowledgeBase.Web.UI
{
    class Shared
    {
        /// <summary>
        /// Name of the Enterprise Library exception policy that every catch block in the handlers
        /// passes to ExceptionPolicy.HandleException.
        /// </summary>
        internal static readonly string KB_EXCEPTION_PLCY = "KnowledgeBase Exception Policy";

        internal static IArticlesServer GetArticlesServer(HttpContext context)
        {
            try
            {
                IArticlesServer articlesServer;
                // The server is built once per session and cached under "articlesServer"; later
                // requests in the same session reuse that instance. Session access needs the
                // calling handler to implement IRequiresSessionState, as both handlers do.
                if (null == context.Session["articlesServer"])
                {
                    string connStr = Settings.Default.ArticlesServerRepository;
                    string typeName = Settings.Default.ArticlesServer;
                    // The implementation type comes from the ArticlesServer setting as an
                    // assembly-qualified name. ArticlesServerHelper creates it with the repository
                    // connection string as the single element of the argument array.
                    Type serverType = Type.GetType(typeName);
                    articlesServer = ArticlesServerHelper.CreateArticlesServer(serverType, new object[] { connStr });
                    context.Session["articlesServer"] = articlesServer;
                }
                else
                {
                    articlesServer = (IArticlesServer)context.Session["articlesServer"];
                }
                return articlesServer;
            }
            catch (Exception ex)
            {
                // After the policy handles the exception, it is always rethrown, so callers see
                // the failure whatever the policy recommends.
                ExceptionPolicy.HandleException(ex, KB_EXCEPTION_PLCY);
                //re-throw...
                throw;
            }
        }
    }
}
