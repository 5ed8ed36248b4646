/*
 * Runs the file-backed article server against a file of its own in the system temp folder.
 * MyTestInitialize and MyTestCleanup delete that file around every test, so each test starts with
 * no stored articles and has no need to clear them. Some tests use the public class and call
 * SaveArticle. Others use the accessor to set the private articles list directly and write it out
 * with SaveArticles, which skips the Id and date assignment, so those tests set both themselves.
 * SaveExistingArticleTest reads back through a second server on the same path, so its check covers
 * what reached the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using KnowledgeBase.BL;
using KnowledgeBase.BL.Interfaces;
using System.IO;

namespace KnowledgeBase.BL.Tests
{
    /// <summary>
    ///This is a test class for FileBasedArticlesServerTest and is intended
    ///to contain all FileBasedArticlesServerTest Unit Tests
    ///</summary>
    [TestClass()]
    public class FileBasedArticlesServerTest
    {
        /// <summary>
        /// A folder of its own under the system temp folder; the directory part is deleted and
        /// recreated by the constructor test, so the path must lie in a directory the test run may remove.
        /// </summary>
        private static readonly string ARTICLES_FILE = Path.Combine(Path.GetTempPath(), "KnowledgeBaseTests", "articles.bin");
        private TestContext testContextInstance;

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

        /// <summary>
        /// The File.Exists check matters after the constructor test has removed the whole folder.
        /// In that case File.Exists returns false, whereas File.Delete would throw for a missing
        /// directory.
        /// </summary>
        private void DeleteArticlesFile()
        {
            if (File.Exists(ARTICLES_FILE))
            {
                File.Delete(ARTICLES_FILE);
            }
        }

        /// <summary>
        /// Runs before each test, so a file left by an earlier test or an earlier run cannot add to
        /// the counts checked below.
        /// </summary>
        [TestInitialize()]
        public void MyTestInitialize()
        {
            DeleteArticlesFile();
        }

        /// <summary>
        /// Runs after each test, whether it passed or failed, so no articles file is left in the
        /// temp folder.
        /// </summary>
        [TestCleanup()]
        public void MyTestCleanup()
        {
            DeleteArticlesFile();
        }

        /// <summary>
        ///A test for FileBasedArticlesServer Constructor
        ///</summary>
        [TestMethod()]
        public void FileBasedArticlesServerConstructorTest()
        {
            // The folder that holds the file, the KnowledgeBaseTests folder under the temp path.
            string dataDir = Path.GetDirectoryName(ARTICLES_FILE);

            // delete the data dir if it exists to test the directory creation
            if (Directory.Exists(dataDir))
            {
                // Recursive, so any other file left in the folder goes with it.
                Directory.Delete(dataDir, true);
            }

            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);
            Assert.IsNotNull(target);

            // The constructor is expected to create the missing folder, so a later save has
            // somewhere to write.
            Assert.IsTrue(Directory.Exists(dataDir));
        }

        /// <summary>
        ///A test for ArticlesFile
        ///</summary>
        [TestMethod()]
        public void ArticlesFileTest()
        {
            // The accessor exposes the ArticlesFile member. The test writes the same path the
            // instance was built with and expects to read it back unchanged.
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);
            string expected = ARTICLES_FILE;
            target.ArticlesFile = expected;

            string actual = target.ArticlesFile;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for DeleteAllArticles
        ///</summary>
        [TestMethod()]
        [DeploymentItem("KnowledgeBase.BL.dll")]
        public void DeleteAllArticlesTest()
        {
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);
            target.DeleteAllArticles();
            List<IArticle> articles = target.GetAllArticles();
            // No file exists at this point, and the list is still expected to come back empty
            // rather than null.
            Assert.AreEqual(articles.Count, 0);
        }

        /// <summary>
        ///A test for GetAllArticles
        ///</summary>
        [TestMethod()]
        public void GetAllArticlesTest()
        {
            // MyTestInitialize removed the file, so this instance starts empty and the count below
            // is exactly the five saved here.
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);
            IArticle article = null;

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                target.SaveArticle(article);
            }

            List<IArticle> queryArticles = target.GetAllArticles();
            Assert.AreEqual(count, queryArticles.Count);
        }

        /// <summary>
        ///A test for SaveArticle
        ///</summary>
        [TestMethod()]
        [DeploymentItem("KnowledgeBase.BL.dll")]
        public void SaveArticlesTest()
        {
            // The accessor is used so the test can replace the private articles list and call
            // SaveArticles directly.
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);
            Article article;
            List<IArticle> articles = new List<IArticle>();

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                // These articles never pass through SaveArticle, so Id and DateCreated are filled
                // in by hand.
                article.DateCreated = DateTime.Now;
                article.Id = Guid.NewGuid();
                articles.Add(article);
            }

            // Replaces the whole in-memory list. Nothing reaches the file until SaveArticles is
            // called.
            target.articles = articles;

            // The only check is that a file now exists at ARTICLES_FILE. Its contents are not read
            // back here.
            target.SaveArticles();

            // ensure the file exists
            Assert.IsTrue(File.Exists(ARTICLES_FILE));
        }

        /// <summary>
        ///A test for SaveArticle
        ///</summary>
        [TestMethod()]
        public void SaveArticleTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            string TESTAUTHOR = "test author";

            IArticle article = Helper.CreateTestArticleForIndex(0);
            target.SaveArticle(article);

            List<IArticle> queriedArticles = target.GetAllArticles();

            // The file was deleted before the test, so the list holds only this one article and
            // the last index is 0.
            Helper.AssertTestArticleMatchesIndex(queriedArticles[queriedArticles.Count - 1], 0);

            // and now try an update
            article = queriedArticles[queriedArticles.Count - 1];
            article.Author = TESTAUTHOR;

            // The article passed in is the one read back, with its stored Id, so this save is
            // expected to change that entry instead of adding a second one.
            target.SaveArticle(article);

            queriedArticles = target.GetAllArticles();
            Assert.AreEqual(TESTAUTHOR, queriedArticles[queriedArticles.Count - 1].Author);

        }

        /// <summary>
        ///A test for GetArticle
        ///</summary>
        [TestMethod()]
        public void GetArticleTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle testArticle = null;
            IArticle queriedArticle = null;

            testArticle = new Article();
            testArticle.Title = "Test title";
            testArticle.Body = "Test body";
            testArticle.Author = "kbauthor";
            testArticle.Tags = "tag 1, tag 2, tag 3";
            target.SaveArticle(testArticle);

            List<IArticle> allArticles = target.GetAllArticles();

            // testArticle's Id is never set, so the Id is taken from the single stored entry.
            queriedArticle = target.GetArticle(allArticles[0].Id);
            Assert.AreEqual(queriedArticle.Title, testArticle.Title);
            Assert.AreEqual(queriedArticle.Body, testArticle.Body);
            Assert.AreEqual(queriedArticle.Author, testArticle.Author);
            Assert.AreEqual(queriedArticle.Tags, testArticle.Tags);

        }

        /// <summary>
        ///A test for GetArticlesFromDate
        ///</summary>
        [TestMethod()]
        public void GetArticlesFromDateTest()
        {
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);

            List<IArticle> articles = new List<IArticle>();
            IArticle article = null;
            // The date is one day in the past, so the strict > check below holds for articles
            // stamped now. For example, date yesterday at 09:00 and DateCreated today at 09:00
            // gives a 24-hour lead.
            DateTime date = DateTime.Now.AddDays(-1);

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = DateTime.Now;
                article.Id = Guid.NewGuid();
                articles.Add(article);
            }

            // The hand-built list, with its fresh Ids and current times, becomes the whole store
            // and is written out on the next line.
            target.articles = articles;

            target.SaveArticles();

            // Reuses the articles variable for the query result. The assertions below check only
            // what came back.
            articles = target.GetArticlesFromDate(date);

            Assert.AreEqual(articles.Count, count);

            for (int i = 0; i < count; i++)
            {
                Assert.IsTrue(articles[i].DateCreated > date);
            }

        }

        /// <summary>
        ///A test for GetArticlesForDate
        ///</summary>
        [TestMethod()]
        public void GetArticlesForDateTest()
        {
            FileBasedArticlesServer_Accessor target = new FileBasedArticlesServer_Accessor(ARTICLES_FILE);

            List<IArticle> articles = new List<IArticle>();
            IArticle article = null;
            DateTime date = DateTime.Today;

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                article.Id = Guid.NewGuid();
                articles.Add(article);
            }

            // All five articles are stamped with today's midnight and written out together before
            // the query runs.
            target.articles = articles;

            target.SaveArticles();

            articles = target.GetArticlesForDate(date);
            Assert.AreEqual(articles.Count, count);

            for (int i = 0; i < count; i++)
            {
                // As in the database test, .Days drops the part below a whole day. For example, 14
                // hours either way gives 0 and passes, while 30 hours gives 1 and fails.
                int days = Math.Abs(articles[i].DateCreated.Subtract(date).Days);
                Assert.IsTrue(days < 1);
            }

        }

        /// <summary>
        ///A test for GetArticlesForTag
        ///</summary>
        [TestMethod()]
        public void GetArticlesForTagTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle article = null;
            DateTime date = DateTime.Today;
            string queryTag = "tag 1";

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                // SaveArticle on the public class is expected to assign each article its Id, so
                // the five saves give five entries.
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetArticlesForTag(queryTag);
            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                Assert.IsTrue(queriedArticles[i].Tags.Contains(queryTag));
            }

        }

        /// <summary>
        ///A test for GetArticlesForAutor
        ///</summary>
        [TestMethod()]
        public void GetArticlesForAuthorTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle _article = null;
            DateTime date = DateTime.Today;
            string author = "kbauthor";

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                _article = Helper.CreateTestArticleForIndex(i);
                _article.DateCreated = date;
                target.SaveArticle(_article);
            }

            // All five Helper articles share the author "kbauthor", so the full count is expected
            // back.
            List<IArticle> queriedArticles = target.GetArticlesForAuthor(author);
            Assert.AreEqual(queriedArticles.Count, count);

            for (int i = 0; i < count; i++)
            {
                Assert.AreEqual(queriedArticles[i].Author, author);
            }

        }

        /// <summary>
        ///A test for GetArticlesForSearchPhrase
        ///</summary>
        [TestMethod()]
        public void GetArticlesForSearchPhraseTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle article = null;
            DateTime date = DateTime.Today;
            string searchPhrase = "body";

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
                // "body" is a substring of every "Test body {i}", and string.Contains compares
                // case-sensitively.
                Assert.IsTrue(queriedArticles[i].Body.Contains(searchPhrase));
            }

        }

        /// <summary>
        ///A test for GetTagCounts
        ///</summary>
        [TestMethod()]
        public void GetTagCountsTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle article = null;
            DateTime date = DateTime.Today;

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            Dictionary<string, int> queriedtags = target.GetTagCounts();

            // The three tags are shared by all five articles, so three keys are expected, each
            // with a count of 5 and without the space that follows each comma.
            Assert.AreEqual(queriedtags.Count, 3);
            Assert.AreEqual(count, queriedtags["tag 1"]);
            Assert.AreEqual(count, queriedtags["tag 2"]);
            Assert.AreEqual(count, queriedtags["tag 3"]);
        }

        /// <summary>
        ///A test for DeleteArticle
        ///</summary>
        [TestMethod()]
        public void DeleteArticleTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);

            IArticle article = null;
            DateTime date = DateTime.Today;

            int count = 5;
            for (int i = 0; i < count; i++)
            {
                article = Helper.CreateTestArticleForIndex(i);
                article.DateCreated = date;
                target.SaveArticle(article);
            }

            List<IArticle> queriedArticles = target.GetAllArticles();
            article = queriedArticles[0];

            // Deletes the first entry returned. The checks below expect four of the five to
            // remain.
            target.DeleteArticle(article.Id);

            queriedArticles = target.GetAllArticles();
            Assert.AreEqual(queriedArticles.Count, count - 1);
            Assert.IsFalse(queriedArticles.Contains(article));

        }

        /// <summary>
        ///A test for DeleteArticle with an id that is not there
        ///</summary>
        [TestMethod()]
        public void DeleteMissingArticleTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);
            target.SaveArticle(Helper.CreateTestArticleForIndex(0));

            // An Id that no entry has is expected to raise InvalidOperationException, and the
            // single saved article is expected to stay.
            Assert.ThrowsException<InvalidOperationException>(() => target.DeleteArticle(Guid.NewGuid()));
            Assert.AreEqual(1, target.GetAllArticles().Count);
        }

        /// <summary>
        ///A test for SaveArticle of an existing id
        ///</summary>
        [TestMethod()]
        public void SaveExistingArticleTest()
        {
            FileBasedArticlesServer target = new FileBasedArticlesServer(ARTICLES_FILE);
            target.SaveArticle(Helper.CreateTestArticleForIndex(0));
            IArticle saved = target.GetAllArticles()[0];

            // Saves a new object that has the saved Id but a different Title, Body, Author and
            // Tags. AssertChangeSaved expects Author and DateCreated to keep their stored values.
            target.SaveArticle(Helper.CreateChangeOf(saved));

            // A second server on the same path is used, so the check passes only if the change was
            // written to the file and read back, not if it exists only in the first instance's
            // memory.
            IArticle stored = new FileBasedArticlesServer(ARTICLES_FILE).GetArticle(saved.Id);
            Helper.AssertChangeSaved(stored, saved);
        }

    }
}
