/*
 * Holds the static logic shared by both article stores: it picks and constructs a store from a
 * type, hands out new Guid ids, and runs tag counting and filtering over an untyped Array whose
 * elements are cast to IArticle. The store classes pass their whole article set in as an array and
 * get back a fresh list or dictionary, so the helpers keep no state of their own.
 */
using System;
using System.Collections.Generic;
using KnowledgeBase.BL.Interfaces;
using System.Web;
using System.Linq;

namespace KnowledgeBase.BL
{
    public sealed class ArticlesServerHelper
    {
        public ArticlesServerHelper()
        {
        }

        /// <summary>
        /// Matches the requested type against the two store types by full name. For the file store,
        /// parameters[0] is a path; during a web request it is mapped from a virtual path such as
        /// "~/App_Data/articles.dat" to a physical one. For the database store, parameters[0] is a
        /// connection string. Any other type yields null.
        /// </summary>
        public static IArticlesServer CreateArticlesServer(Type articlesServerType, object[] parameters)
        {
            IArticlesServer server = null;

            if (articlesServerType == Type.GetType("KnowledgeBase.BL.FileBasedArticlesServer"))
            {
                string path;

                if (HttpContext.Current != null)
                    path = HttpContext.Current.Server.MapPath(parameters[0].ToString());
                else
                    path = parameters[0].ToString();

                server = new FileBasedArticlesServer(path);
            }
            if (articlesServerType == Type.GetType("KnowledgeBase.BL.DbBasedArticlesServer"))
            {
                server = new DbBasedArticlesServer(parameters[0].ToString());
            }

            return server;
        }

        public static Guid GetNextId()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Tags are split on commas and only leading spaces are trimmed, so articles tagged "web,
        /// asp.net" and "web" give web=2 and asp.net=1. Matching is case-sensitive, and a trailing
        /// space makes a separate tag.
        /// </summary>
        public static Dictionary<string, int> GetTagCounts(Array articles)
        {
            //holds all the tags with their count
            Dictionary<string, int> tempresult = new Dictionary<string, int>();

            foreach (object o in articles)
            {
                IArticle article = (IArticle)o;
                //foreach article, get all the tags
                string[] tagsArray = article.Tags.Split(',');

                foreach (string rawTag in tagsArray)
                {
                    string tag = rawTag.TrimStart(' ');
                    if (tempresult.ContainsKey(tag))
                    {//for each tag, check the dictionary. if the tag is already there,
                        //just increase the count, otherwise add it to the dictionary
                        tempresult[tag]++;
                    }
                    else
                    {
                        tempresult.Add(tag, 1);
                    }
                }
            }

            // The counts are copied into a new dictionary in ascending key order.
            var tagCollection = from tagCnt in tempresult
                                orderby tagCnt.Key
                                select tagCnt;


            Dictionary<string, int> result = new Dictionary<string, int>();

            foreach (KeyValuePair<string, int> tagItem in tagCollection)
            {
                result.Add(tagItem.Key, tagItem.Value);
            }

            return result;
        }

        /// <summary>
        /// Body.Contains is an ordinal, case-sensitive substring test, and an empty phrase matches
        /// every article.
        /// </summary>
        public static List<IArticle> GetArticlesForSearchPhrase(Array articles, string searchPhrase)
        {
            if (null == searchPhrase) throw new ArgumentNullException("Parameter searchPhrase cannot be null");

            var query = from article in articles.Cast<IArticle>()
                        where article.Body.Contains(searchPhrase)
                        select article;

            return query.ToList();
        }

        public static List<IArticle> GetArticlesForAuthor(Array articles, string author)
        {
            if (null == author) throw new ArgumentNullException("Parameter author cannot be null");

            var query = from article in articles.Cast<IArticle>()
                        where article.Author == author
                        select article;

            return query.ToList();
        }

        /// <summary>
        /// Uses the same comma split and leading-space trim as GetTagCounts, so a tag name taken
        /// from those counts finds its articles.
        /// </summary>
        public static List<IArticle> GetArticlesForTag(Array articles, string tag)
        {
            if (null == tag) throw new ArgumentNullException("tag cannot be null");

            var query = from article in articles.Cast<IArticle>()
                        where article.Tags.Split(',').Any(t => t.TrimStart(' ') == tag)
                        select article;

            return query.ToList();
        }

        /// <summary>
        /// Compares calendar days only, so an article created at 14:30 matches any time passed in
        /// for that same day.
        /// </summary>
        public static List<IArticle> GetArticlesForDate(Array articles, DateTime date)
        {

            var query = from article in articles.Cast<IArticle>()
                        where article.DateCreated.Date == date.Date
                        select article;

            return query.ToList(); 
        }

        /// <summary>
        /// The bound is inclusive and time-sensitive, because the full timestamp is compared and
        /// not just the day.
        /// </summary>
        public static List<IArticle> GetArticlesFromDate(Array articles, DateTime date)
        {
            var query = from article in articles.Cast<IArticle>()
                        where article.DateCreated >= date
                        select article;

            //we need to convert from IEnumerable to generic list
            return query.ToList();
        }

        public static IArticle GetArticle(Array articles, Guid articleId)
        {
            if (null == articles) throw new ArgumentNullException("articles array cannot be null");
            // An empty id is rejected with an exception instead of simply matching nothing.
            // Otherwise the first article with the id is returned, or null when none matches.
            if (Guid.Empty == articleId) throw new ArgumentNullException("articleId cannot be empty");
            var query = from article in articles.Cast<IArticle>()
                        where article.Id == articleId
                        select article;

            if (query.Count() > 0)
            {//if we found the article, return it
                return query.First();
            }

            return null;
        }
    }
}
