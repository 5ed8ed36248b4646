/*
 * Keeps articles in a single file that holds a binary-serialized List<IArticle>, with an in-memory
 * copy in the articles field. The constructor loads the file when its folder exists.
 * GetAllArticles and DeleteArticle reload from disk, while the other queries filter the cached
 * list through ArticlesServerHelper. Every change rewrites the whole file from the cached list via
 * SaveArticles.
 */
using System;
using System.Collections.Generic;
using KnowledgeBase.BL.Interfaces;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;

namespace KnowledgeBase.BL
{
    public sealed class FileBasedArticlesServer : IArticlesServer
    {
        public string ArticlesFile
        {
            get;
            private set;
        }

        /// <summary>
        /// In-memory copy of the file's contents. Reads other than GetAllArticles and DeleteArticle
        /// use it as it was last loaded or changed.
        /// </summary>
        private List<IArticle> articles;

        public FileBasedArticlesServer(string articlesFile)
        {
            ArticlesFile = articlesFile;
            articles = new List<IArticle>();

            string folder = Path.GetDirectoryName(articlesFile);

            // A missing folder means no file can exist yet, so the folder is created and the list
            // stays empty. When the folder exists but the file does not, GetAllArticles leaves the
            // empty list in place.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            else
            {
                articles = GetAllArticles(true);
            }
        }

        #region Implementation of IArticlesServer

        private void SaveArticles()
        {
            IFormatter formatter = new BinaryFormatter();
            // FileMode.Create creates or truncates the file, so each save replaces the whole
            // stored list. FileShare.None blocks other access to the file during the write.
            using (Stream stream = new FileStream(ArticlesFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, articles);
            }
        }

        private void DeleteAllArticles()
        {
            articles.Clear();
            SaveArticles();
        }

        public void DeleteArticle(Guid articleId)
        {
            IArticle articleToDelete;

            articles = GetAllArticles(true);

            if (articles == null || articles.Count == 0)
                return;

            articleToDelete = articles.Where(a => a.Id == articleId).First();
            articles.Remove(articleToDelete);

            SaveArticles(); 
        }

        public List<IArticle> GetArticlesForSearchPhrase(string searchPhrase)
        {
            return ArticlesServerHelper.GetArticlesForSearchPhrase(articles.ToArray(), searchPhrase);
        }

        public List<IArticle> GetAllArticles()
        {
            return GetAllArticles(true);
        }

        private List<IArticle> GetAllArticles(bool refresh)
        {
            if (File.Exists(ArticlesFile))
            {
                // With refresh false, the file is read only when the list is null; with refresh
                // true, it is always reread when the file exists. A missing file returns the
                // current list unchanged.
                if (articles == null || refresh)
                {//retrieves from the file only if refresh was asked for or the articles list is null
                    IFormatter formatter = new BinaryFormatter();
                    using (Stream stream = new FileStream(ArticlesFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        articles = (List<IArticle>)formatter.Deserialize(stream);
                    }
                }
            }

            return articles;
        }

        public IArticle GetArticle(Guid articleId)
        {
            return ArticlesServerHelper.GetArticle(this.articles.ToArray(), articleId);
        }

        public List<IArticle> GetArticlesForAuthor(string author)
        {
            return ArticlesServerHelper.GetArticlesForAuthor(articles.ToArray(), author);
        }

        public List<IArticle> GetArticlesForDate(DateTime date)
        {
            return ArticlesServerHelper.GetArticlesForDate(articles.ToArray(), date);
        }

        public List<IArticle> GetArticlesForTag(string tag)
        {
            return ArticlesServerHelper.GetArticlesForTag(articles.ToArray(), tag);
        }

        public List<IArticle> GetArticlesFromDate(DateTime date)
        {
            return ArticlesServerHelper.GetArticlesFromDate(articles.ToArray(), date);
        }

        public void SaveArticle(IArticle article)
        {
            IArticle currentArticle = null;

            if (article.Id != Guid.Empty && articles.Count > 0)
            {
                currentArticle = ArticlesServerHelper.GetArticle(articles.ToArray(), article.Id);
            }

            // An update changes the cached instance in place, copying Title, Tags and Body, while
            // Author and DateCreated stay as stored.
            if (null != currentArticle)
            {
                currentArticle.Title = article.Title;
                currentArticle.Tags = article.Tags;
                currentArticle.Body = article.Body;
            }
            else
            {
                // A new article gets its id and creation time set on the caller's own object,
                // which is then stored as-is, so the caller sees the assigned id afterwards.
                article.DateCreated = DateTime.Now;
                article.Id = GetNextId();
                articles.Add(article);
            }

            SaveArticles();
        }

        private Guid GetNextId()
        {
            return ArticlesServerHelper.GetNextId();
        }

        public Dictionary<string, int> GetTagCounts()
        {
            // Passes false, so tag counts come from the cached list unless that list is null.
            return ArticlesServerHelper.GetTagCounts(GetAllArticles(false).ToArray());
        }
        #endregion
    }
}
