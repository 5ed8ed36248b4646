using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using KnowledgeBase.BL.Interfaces;

namespace KnowledgeBase.Data
{
    /// <summary>
    /// LINQ to SQL context over the Articles table (schema in sql/Articles.sql).
    /// </summary>
    public partial class KnowledgeBaseDataContext : DataContext
    {
        private static MappingSource mappingSource = new AttributeMappingSource();

        // The connection goes through the SQL Server stand-in, which runs the statements on PostgreSQL.
        public KnowledgeBaseDataContext(string connection) :
                base(new SqlServerStandIn.SqlServerConnection(connection), mappingSource)
        {
        }

        public Table<Article> Articles
        {
            get { return this.GetTable<Article>(); }
        }
    }

    [Table(Name = "Articles")]
    public partial class Article : IArticle
    {
        [Column(IsPrimaryKey = true)]
        public Guid Id { get; set; }

        [Column]
        public string Title { get; set; }

        [Column]
        public string Body { get; set; }

        [Column]
        public string Author { get; set; }

        [Column]
        public string Tags { get; set; }

        [Column]
        public DateTime DateCreated { get; set; }
    }
}
