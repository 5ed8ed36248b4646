using System;

namespace KnowledgeBase.BL.Interfaces
{
    /// <summary>
    /// An article as both servers keep it; tags are one comma-separated string.
    /// </summary>
    public interface IArticle
    {
        Guid Id { get; set; }
        string Title { get; set; }
        string Body { get; set; }
        string Author { get; set; }
        string Tags { get; set; }
        DateTime DateCreated { get; set; }
    }
}
