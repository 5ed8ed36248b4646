using Microsoft.VisualStudio.TestTools.UnitTesting;
using KnowledgeBase.BL.Interfaces;

namespace KnowledgeBase.BL.Tests
{
    sealed class Helper
    {
        /// <summary>
        /// The title and body carry the index, for example index 2 gives "Test title 2" and "Test
        /// body 2"; author and tags are the same for every index.
        /// </summary>
        internal static Article CreateTestArticleForIndex(int index)
        {
            Article article = new Article();
            article.Title = string.Format("Test title {0}", index);
            article.Body = string.Format("Test body {0}", index);
            article.Author = "kbauthor";
            article.Tags = "tag 1, tag 2, tag 3";
            return article;
        }

        /// <summary>
        /// Must use the same format strings as CreateTestArticleForIndex, or every round-trip test
        /// fails.
        /// </summary>
        internal static void AssertTestArticleMatchesIndex(IArticle article, int index)
        {
            Assert.AreEqual(article.Title, string.Format("Test title {0}", index));
            Assert.AreEqual(article.Body, string.Format("Test body {0}", index));
            Assert.AreEqual(article.Author, "kbauthor");
            Assert.AreEqual(article.Tags, "tag 1, tag 2, tag 3");

        }

    }
}
