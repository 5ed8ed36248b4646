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

        /// <summary>
        /// An article with the id of the saved one and other title, body, author and tags.
        /// </summary>
        internal static Article CreateChangeOf(IArticle saved)
        {
            Article changed = CreateTestArticleForIndex(1);
            changed.Id = saved.Id;
            changed.Author = "other author";
            changed.Tags = "tag 4";
            return changed;
        }

        /// <summary>
        /// Saving the change keeps the stored Author, Id and DateCreated and takes the new Title, Tags and Body.
        /// </summary>
        internal static void AssertChangeSaved(IArticle stored, IArticle saved)
        {
            Assert.AreEqual(saved.Id, stored.Id);
            Assert.AreEqual("kbauthor", stored.Author);
            Assert.AreEqual(saved.DateCreated, stored.DateCreated);
            Assert.AreEqual("Test title 1", stored.Title);
            Assert.AreEqual("Test body 1", stored.Body);
            Assert.AreEqual("tag 4", stored.Tags);
        }

    }
}
