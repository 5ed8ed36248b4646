using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using KnowledgeBase.BL.Interfaces;

namespace KnowledgeBase.BL.Tests
{
    /// <summary>
    ///This is a test class for ArticlesServerHelperTest and is intended
    ///to contain all ArticlesServerHelperTest Unit Tests
    ///</summary>
    [TestClass()]
    public class ArticlesServerHelperTest
    {
        private static Article[] CreateArticlesWithTags(params string[] tags)
        {
            return tags.Select((t, i) => { Article a = Helper.CreateTestArticleForIndex(i); a.Tags = t; return a; }).ToArray();
        }

        /// <summary>
        ///A test for CreateArticlesServer
        ///</summary>
        [TestMethod()]
        public void CreateArticlesServerTest()
        {
            // With no web request the file server takes the path as given.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "KnowledgeBaseHelperTest", "articles.bin");
            IArticlesServer server = ArticlesServerHelper.CreateArticlesServer(typeof(FileBasedArticlesServer), new object[] { path });
            Assert.AreEqual(path, ((FileBasedArticlesServer)server).ArticlesFile);

            server = ArticlesServerHelper.CreateArticlesServer(typeof(DbBasedArticlesServer),
                new object[] { Properties.Settings.Default.DBBasedArticlesServerRepository });
            Assert.IsInstanceOfType(server, typeof(DbBasedArticlesServer));

            Assert.IsNull(ArticlesServerHelper.CreateArticlesServer(typeof(Article), new object[] { path }));
        }

        /// <summary>
        ///A test for GetTagCounts: alphabetical keys, only leading spaces trimmed
        ///</summary>
        [TestMethod()]
        public void GetTagCountsOrderAndTrimTest()
        {
            Dictionary<string, int> counts = ArticlesServerHelper.GetTagCounts(CreateArticlesWithTags("Zed, Alpha ,  News", "Alpha"));

            CollectionAssert.AreEqual(new[] { "Alpha", "Alpha ", "News", "Zed" }, counts.Keys.ToArray());
            CollectionAssert.AreEqual(new[] { 1, 1, 1, 1 }, counts.Values.ToArray());
        }

        /// <summary>
        ///A test for GetArticlesForTag: only a whole tag of the list matches
        ///</summary>
        [TestMethod()]
        public void GetArticlesForTagMatchTest()
        {
            Article[] articles = CreateArticlesWithTags("tag 1, tag 2", "x, tag 1", "tag 10, tag 2", "mytag 1", "mytag 1, x");

            List<IArticle> found = ArticlesServerHelper.GetArticlesForTag(articles, "tag 1");

            CollectionAssert.AreEqual(new IArticle[] { articles[0], articles[1] }, found);
        }

        /// <summary>
        ///Tests for the arguments the helper rejects
        ///</summary>
        [TestMethod()]
        public void NullArgumentsTest()
        {
            Article[] articles = CreateArticlesWithTags("tag 1");

            Assert.ThrowsException<ArgumentNullException>(() => ArticlesServerHelper.GetArticlesForSearchPhrase(articles, null));
            Assert.ThrowsException<ArgumentNullException>(() => ArticlesServerHelper.GetArticlesForAuthor(articles, null));
            Assert.ThrowsException<ArgumentNullException>(() => ArticlesServerHelper.GetArticlesForTag(articles, null));
            Assert.ThrowsException<ArgumentNullException>(() => ArticlesServerHelper.GetArticle(articles, Guid.Empty));
        }
    }
}
