/*
 * Declares what callers can ask of an article store: lookups that return lists of articles by tag,
 * author, search phrase or date, a count for each tag, and fetching, saving or deleting one
 * article by its Guid.
 */
using System;
using System.Collections.Generic;

namespace KnowledgeBase.BL.Interfaces
{
    /// <summary>
    /// A store of articles: the file-based and the database-based server implement it.
    /// </summary>
    public interface IArticlesServer
    {
        Dictionary<string, int> GetTagCounts();
        List<IArticle> GetArticlesForSearchPhrase(string searchPhrase);
        List<IArticle> GetAllArticles();
        List<IArticle> GetArticlesForAuthor(string author);
        List<IArticle> GetArticlesForTag(string tag);
        List<IArticle> GetArticlesForDate(DateTime date);
        List<IArticle> GetArticlesFromDate(DateTime date);
        void SaveArticle(IArticle article);
        void DeleteArticle(Guid articleId);
        IArticle GetArticle(Guid articleId);
    }
}
