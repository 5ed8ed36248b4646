/*
 * Runs the database-backed article store through one accessor that is built once for the whole
 * class and held in a static field, so every test works on the same connection and the same table.
 * Most tests follow the same round trip: empty the table with DeleteAllArticles, save articles
 * built by Helper, query them back, and empty the table again. Because the state is shared, a test
 * clears the table itself instead of relying on what an earlier test left behind. The final test
 * checks what the lookups return on an empty table, which differs from what GetAllArticles
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using KnowledgeBase.BL;
using KnowledgeBase.Data;
using KnowledgeBase.BL.Interfaces;

namespace KnowledgeBase.BL.Tests
{
    /// <summary>
    ///This is a test class for DbBasedArticlesServerTest and is intended
    ///to contain all DbBasedArticlesServerTest Unit Tests
    ///</summary>
    [TestClass()]
    public class DbBasedArticlesServerTest
    {
        private TestContext testContextInstance;
        /// <summary>
        /// Shared by every test in the class and set once in MyClassInitialize, so any rows one
        /// test leaves are seen by the next.
        /// </summary>
        private static DbBasedArticlesServer_Accessor target;
        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        [ClassInitialize()]
        public static void MyClassInitialize(TestContext testContext)
        {
            // Runs once before any test. The accessor type gives the tests access to non-public
            // members of DbBasedArticlesServer, such as dc.
            target = new DbBasedArticlesServer_Accessor(Properties.Settings.Default.DBBasedArticlesServerRepository);

            // Puts a new KnowledgeBaseDataContext, on the same connection string, into the private
            // dc field of the shared instance.
            target.dc = new KnowledgeBaseDataContext(Properties.Settings.Default.DBBasedArticlesServerRepository);

        }

        /// <summary>
        ///A test for ArticlesServer Constructor
        ///</summary>
        [TestMethod()]
        public void ArticlesServerConstructorTest()
        {
            // This local variable hides the static target, so only the public constructor of a
            // fresh instance is exercised here.
            DbBasedArticlesServer target = new DbBasedArticlesServer(Properties.Settings.Default.DBBasedArticlesServerRepository);
            Assert.IsNotNull(target);
        }

        /// <summary>
        ///A test for DeleteAllArticles
        ///</summary>
        [TestMethod()]
        [DeploymentItem("KnowledgeBase.BL.dll")]
        public void DeleteAllArticlesTest()
        {
            target.DeleteAllArticles();
            List<IArticle> articles = target.GetAllArticles();
            // Right after a clear, GetAllArticles is expected to return an empty list rather than
            // null; compare EmptyTableAnswersNullTest, where the other lookups return null.
            Assert.AreEqual(articles.Count, 0);
        }

        /// <summary>
        ///A test for GetAllArticles
        ///</summary>
        [TestMethod()]
        public void GetAllArticlesTest()
        {
            IArticle article = null;

            // Clearing first means the count checked below is exactly the five saved here.
            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                target.SaveArticle(article);
            }

            List<IArticle> queryArticles = target.GetAllArticles();
            Assert.AreEqual(queryArticles.Count, count);
            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for SaveArticle
        ///</summary>
        [TestMethod()]
        public void SaveArticleTest()
        {
            string TESTAUTHOR = "test author";

            IArticle article = Helper.CreateTestArticleForIndex(0);
            // The table is not cleared first, so the new article is looked for at the end of the
            // list rather than at index 0.
            target.SaveArticle(article);

            List<IArticle> queriedArticles = target.GetAllArticles();

            // Index 0 is passed because the article was built with CreateTestArticleForIndex(0),
            // so Title and Body are expected to read "Test title 0" and "Test body 0".
            Helper.AssertTestArticleMatchesIndex(queriedArticles[queriedArticles.Count - 1], 0);

            // and now try an update
            article = queriedArticles[queriedArticles.Count - 1];
            // The queried article already carries its stored Id, so saving it again goes down the
            // update path instead of adding a row.
            article.Author = TESTAUTHOR;

            target.SaveArticle(article);

            queriedArticles = target.GetAllArticles();
            // The test expects the changed Author to be stored, which differs from
            // SaveExistingArticleTest, where saving a fresh object with the same Id keeps the old
            // author.
            Assert.AreEqual(TESTAUTHOR, queriedArticles[queriedArticles.Count - 1].Author);

            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for GetArticle
        ///</summary>
        [TestMethod()]
        public void GetArticleTest()
        {
            IArticle testArticle = null;
            IArticle queriedArticle = null;

            target.DeleteAllArticles();

            testArticle = new Article();
            testArticle.Title = "Test title";
            testArticle.Body = "Test body";
            testArticle.Author = "kbauthor";
            testArticle.Tags = "tag 1, tag 2, tag 3";
            target.SaveArticle(testArticle);

            List<IArticle> allArticles = target.GetAllArticles();

            // testArticle's Id is never set here, so the Id is taken from the stored row, the only
            // one after the clear.
            queriedArticle = target.GetArticle(allArticles[0].Id);
            Assert.AreEqual(queriedArticle.Title, testArticle.Title);
            Assert.AreEqual(queriedArticle.Body, testArticle.Body);
            Assert.AreEqual(queriedArticle.Author, testArticle.Author);
            Assert.AreEqual(queriedArticle.Tags, testArticle.Tags);

            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for GetArticlesFromDate
        ///</summary>
        [TestMethod()]
        public void GetArticlesFromDateTest()
        {
            IArticle article = null;
            // Captured before any save, so each article's DateCreated, set later from
            // DateTime.Now, is this value or later; a coarse clock can give the same reading.
            DateTime date = DateTime.Now;

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = DateTime.Now;
                // Each article gets its own new Guid, so the five saves add five rows.
                article.Id = Guid.NewGuid();
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetArticlesFromDate(date);

            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                // For example, with date 10:00:00.000 and saves at 10:00:00.000 and 10:00:00.015,
                // both readings satisfy >=.
                Assert.IsTrue(queriedArticles[i].DateCreated >= date);
            }

            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for GetArticlesForDate
        ///</summary>
        [TestMethod()]
        public void GetArticlesForDateTest()
        {
            IArticle article = null;
            // DateTime.Today is midnight of the current day, and every article below is stamped
            // with exactly that value.
            DateTime date = DateTime.Today;

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetArticlesForDate(date);
            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                // TimeSpan.Days drops the part below a whole day, and Math.Abs makes the sign
                // irrelevant. For example, a stored time 14 hours before or after date gives Days
                // 0, which passes, while 30 hours gives 1, which fails.
                int days = Math.Abs(queriedArticles[i].DateCreated.Subtract(date).Days);
                Assert.IsTrue(days < 1);
            }
            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for GetArticlesForTag
        ///</summary>
        [TestMethod()]
        public void GetArticlesForTagTest()
        {
            IArticle article = null;
            DateTime date = DateTime.Today;
            string queryTag = "tag 1";

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            // Each Helper article carries the tags "tag 1, tag 2, tag 3", so all five are expected
            // to match.
            List<IArticle> queriedArticles = target.GetArticlesForTag(queryTag);
            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                Assert.IsTrue(queriedArticles[i].Tags.Contains(queryTag));
            }

            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for GetArticlesForAutor
        ///</summary>
        [TestMethod()]
        public void GetArticlesForAutorTest()
        {
            IArticle article = null;
            DateTime date = DateTime.Today;
            string author = "kbauthor";

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            // Helper sets the same author, "kbauthor", on every article, so all five are expected
            // to come back.
            List<IArticle> queriedArticles = target.GetArticlesForAuthor(author);
            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                Assert.AreEqual(queriedArticles[i].Author, author);
            }
            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for GetArticlesForSearchPhrase
        ///</summary>
        [TestMethod()]
        public void GetArticlesForSearchPhraseTest()
        {
            IArticle article = null;
            DateTime date = DateTime.Today;
            string searchPhrase = "body";

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetArticlesForSearchPhrase(searchPhrase);

            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                // Each Body reads "Test body {i}", so the lowercase phrase "body" is found by
                // string.Contains, which compares case-sensitively.
                Assert.IsTrue(queriedArticles[i].Body.Contains(searchPhrase));
            }
            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for GetTagCounts
        ///</summary>
        [TestMethod()]
        public void GetTagCountsTest()
        {
            IArticle article = null;
            DateTime date = DateTime.Today;

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            Dictionary<string, int> queriedtags = target.GetTagCounts();

            // The five tag strings share three distinct tags, so three keys are expected. The keys
            // have no leading space, so " tag 2" after a comma is expected to be stored as "tag
            // 2", each with a count of 5.
            Assert.AreEqual(queriedtags.Count, 3);
            Assert.AreEqual(queriedtags["tag 1"], count);
            Assert.AreEqual(queriedtags["tag 2"], count);
            Assert.AreEqual(queriedtags["tag 3"], count);

            target.DeleteAllArticles();

        }

        /// <summary>
        ///A test for DeleteArticle
        ///</summary>
        [TestMethod()]
        public void DeleteArticleTest()
        {
            IArticle article = null;
            DateTime date = DateTime.Today;

            target.DeleteAllArticles();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetAllArticles();
            article = queriedArticles[0];

            // Deletes the first row returned. The next check expects one row fewer, that is, 4 of
            // the 5 remaining.
            target.DeleteArticle(article.Id);

            queriedArticles = target.GetAllArticles();
            Assert.AreEqual(queriedArticles.Count, count - 1);
            Assert.IsFalse(queriedArticles.Contains(article));

            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for DeleteArticle with an id that is not there
        ///</summary>
        [TestMethod()]
        public void DeleteMissingArticleTest()
        {
            target.DeleteAllArticles();
            target.SaveArticle(Helper.CreateTestArticleForIndex(0));

            // An Id that is in no row is expected to raise InvalidOperationException, and the one
            // stored row is expected to stay.
            Assert.ThrowsException<InvalidOperationException>(() => target.DeleteArticle(Guid.NewGuid()));
            Assert.AreEqual(1, target.GetAllArticles().Count);

            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for SaveArticle of an existing id
        ///</summary>
        [TestMethod()]
        public void SaveExistingArticleTest()
        {
            target.DeleteAllArticles();
            target.SaveArticle(Helper.CreateTestArticleForIndex(0));
            IArticle saved = target.GetAllArticles()[0];

            // CreateChangeOf returns a new object with the saved Id and a different Title, Body,
            // Author and Tags. AssertChangeSaved expects the stored Author and DateCreated to be
            // kept and only Title, Body and Tags to change.
            target.SaveArticle(Helper.CreateChangeOf(saved));

            // Read back through a context of its own, so the values come from the database.
            IArticle stored = new DbBasedArticlesServer(Properties.Settings.Default.DBBasedArticlesServerRepository).GetArticle(saved.Id);
            Helper.AssertChangeSaved(stored, saved);

            target.DeleteAllArticles();
        }

        /// <summary>
        ///A test for the lookups on an empty table
        ///</summary>
        [TestMethod()]
        public void EmptyTableAnswersNullTest()
        {
            target.DeleteAllArticles();

            // With the table empty, each of these lookups is expected to return null rather than
            // an empty collection, so callers must check for null before using Count.
            Assert.IsNull(target.GetTagCounts());
            Assert.IsNull(target.GetArticlesForSearchPhrase("body"));
            Assert.IsNull(target.GetArticlesForAuthor("kbauthor"));
            Assert.IsNull(target.GetArticlesForTag("tag 1"));
            Assert.IsNull(target.GetArticlesForDate(DateTime.Today));
            Assert.IsNull(target.GetArticlesFromDate(DateTime.Today));
            // A new Guid matches no row, so GetArticle is expected to return null instead of
            // throwing.
            Assert.IsNull(target.GetArticle(Guid.NewGuid()));
        }
    }
}
