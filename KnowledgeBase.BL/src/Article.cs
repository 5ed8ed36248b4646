/*
 * Holds one knowledge-base article as a serializable data object implementing IArticle, built
 * either through its property setters or through FromDBData, which copies each stored value in one
 * call.
 */
using System;

using KnowledgeBase.BL.Interfaces;

namespace KnowledgeBase.BL
{
    [Serializable()]
    public class Article : IArticle
    {
        public Guid Id { get; set; }
        public string Author { get; set; }
        public string Body { get; set; }
        public string Title { get; set; }
        public string Tags { get; set; }

        public DateTime DateCreated { get; set; }

        /// <summary>
        /// A fresh instance starts with the tag "All", so Tags holds a non-null string for the
        /// comma split done by the helper methods.
        /// </summary>
        public Article()
        {
            Tags = "All";
        }

        public static Article FromDBData(Guid id, string title, string body, string author, string tags, DateTime dateCreated)
        {
            Article myArticle = new Article();
            myArticle.Id = id;
            myArticle.Title = title;
            myArticle.Body = body;
            myArticle.Author = author;
            myArticle.Tags = tags;
            myArticle.DateCreated = dateCreated;
            return myArticle;

        }
    }
}
