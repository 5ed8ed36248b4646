/*
 * Serves articles from a database through a LINQ to SQL data context opened with a connection
 * string. Each query loads the whole Articles table into an array and hands it to
 * ArticlesServerHelper for filtering in memory. When the table is empty, the queries return null
 * rather than an empty list. SaveArticle changes rows and commits at once with SubmitChanges.
 */
using System;
using System.Collections.Generic;
using KnowledgeBase.Data;
using System.Data.Linq;
using KnowledgeBase.BL.Interfaces;
using System.Linq;


namespace KnowledgeBase.BL
{
    public sealed class DbBasedArticlesServer : IArticlesServer
    {
        /// <summary>
        /// One data context serves each server instance. It tracks the rows it loads, so edits to a
        /// row fetched in SaveArticle are what SubmitChanges writes back.
        /// </summary>
        private KnowledgeBaseDataContext dc;

        public DbBasedArticlesServer(string connection)
        {
            //this is the connection string for the datacontext
            dc = new KnowledgeBaseDataContext(connection);
        }


        #region Implementation of IArticlesServer
        public Dictionary<string, int> GetTagCounts()
        {
            // An empty table returns null here, not an empty dictionary.
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetTagCounts(dc.Articles.ToArray());
            }
            return null;
        }

        public List<IArticle> GetArticlesForSearchPhrase(String searchPhrase)
        {
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticlesForSearchPhrase(dc.Articles.ToArray(), searchPhrase);
            }
            return null;

        }

        public List<IArticle> GetAllArticles()
        {
            // Unlike the filter methods, this has no empty check, so an empty table gives an empty
            // list.
            Table<Data.Article> results = dc.Articles;
            //we need get the generic list strong type. that's why we need this convert
            List<IArticle> returnValues = ConvertQueryResultsToBLArticles(results);
            
            return returnValues;
        }

        public List<IArticle> GetArticlesForAuthor(String author)
        {

            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticlesForAuthor(dc.Articles.ToArray(), author);
            }
            return null;
        }

        public List<IArticle> GetArticlesForTag(String tag)
        {
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticlesForTag(dc.Articles.ToArray(), tag);
            }
            return null;
        }

        public List<IArticle> GetArticlesForDate(DateTime date)
        {

            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticlesForDate(dc.Articles.ToArray(), date);
            }
            return null;
        }

        public List<IArticle> GetArticlesFromDate(DateTime date)
        {
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticlesFromDate(dc.Articles.ToArray(), date);
            }
            return null;
        }

        /// <summary>
        /// Saves an article to the database. Creates a new article or updates an existing one
        /// </summary>
        /// <param name="article">An IArticle instance to the save</param>
        public void SaveArticle(IArticle article)
        {
            //check the general prerequisites
            if (null == article) throw new ArgumentNullException("Article cannot be null");

            //declare the current article
            KnowledgeBase.Data.Article currentArticle = null;


            // Looks for an existing row only when the id is non-empty. An id that is not in the
            // table falls through to the insert branch, where a fresh Guid replaces it, so an
            // article sent with id X that is missing gets stored under a new id.
            if (article.Id != Guid.Empty && dc.Articles.Count() > 0)
            {//if the article has an id, we edit it
                var articles = dc.Articles.Where(a => a.Id == article.Id);
                if (articles.Count() > 0)
                {
                    currentArticle = articles.First();
                }
            }
            // An update copies only Title, Body and Tags, so Author and DateCreated keep their
            // stored values.
            if (null != currentArticle)
            {//if the article was found
                currentArticle.Title = article.Title;
                currentArticle.Body = article.Body;
                
                currentArticle.Tags = article.Tags.ToString();
            }
            else
            {
                // A new row takes its id and creation time from this server and ignores those on
                // the passed article. DateCreated is local time from DateTime.Now.
                currentArticle = new KnowledgeBase.Data.Article();
                currentArticle.Id = GetNextId();
                currentArticle.Title = article.Title;
                currentArticle.Body = article.Body;
                
                currentArticle.Tags = article.Tags.ToString();
                currentArticle.Author = article.Author;
                currentArticle.DateCreated = System.DateTime.Now;
                dc.Articles.InsertOnSubmit(currentArticle);
            }
            // The change to the tracked row, or the queued insert, is written in this one call.
            dc.SubmitChanges();
        }

        private Guid GetNextId()
        {
            return ArticlesServerHelper.GetNextId();
        }

        public void DeleteArticle(Guid articleId)
        {
            KnowledgeBase.Data.Article articleToDelete = dc.Articles.Where(a => a.Id == articleId).First();
            if (articleToDelete != null)
            {
                dc.Articles.DeleteOnSubmit(articleToDelete);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Loads all rows and finds the id in memory through the helper, which also rejects
        /// Guid.Empty.
        /// </summary>
        public IArticle GetArticle(Guid articleId)
        {
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                return ArticlesServerHelper.GetArticle(dc.Articles.ToArray(), articleId);
            }

            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each data-layer Article is added as an IArticle, since Data.Article implements IArticle.
        /// Enumerating the query fetches every row.
        /// </summary>
        static List<IArticle> ConvertQueryResultsToBLArticles(IQueryable<Data.Article> queryResult)
        {
            
            if (null == queryResult) throw new ArgumentNullException("queryResult cannot be null");
            List<IArticle> returnValues = new List<IArticle>();

            foreach (Data.Article article in queryResult)
            {
                returnValues.Add(article);
            }

            return returnValues;

        }

        /// <summary>
        /// Queues every row for deletion and commits them in one SubmitChanges call. An empty table
        /// skips the commit.
        /// </summary>
        void DeleteAllArticles()
        {
            if (dc.Articles != null && dc.Articles.Count() > 0)
            {
                dc.Articles.DeleteAllOnSubmit(dc.Articles);
                dc.SubmitChanges();
            }
            
        }
        #endregion
    }
}
