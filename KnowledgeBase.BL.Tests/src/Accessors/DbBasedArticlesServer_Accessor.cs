/*
 * Gives tests reflective access to DbBasedArticlesServer in KnowledgeBase.BL, a type that
 * implements IArticlesServer and keeps a KnowledgeBaseDataContext in a field named dc. A wrapper
 * is obtained in one of two ways: by constructing a new server from a connection string, or by
 * attaching to an existing instance. Either way, every instance call, from reading and filtering
 * articles to saving and deleting them, is forwarded by name through the wrapped PrivateObject.
 * ConvertQueryResultsToBLArticles is static and goes through m_privateType instead, so it needs no
 * server instance. The dc property reads and replaces the data context field directly.
 */
namespace KnowledgeBase.BL {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    
    
    /// <summary>
    ///DbBasedArticlesServer_Accessor 的 Accessor 类。
    ///</summary>
    [ShadowingAttribute("KnowledgeBase.BL.DbBasedArticlesServer")]
    public class DbBasedArticlesServer_Accessor : BaseShadow, KnowledgeBase.BL.Interfaces.IArticlesServer {
        
        /// <summary>
        ///用于特殊静态成员访问的类型。
        ///</summary>
        protected static PrivateType m_privateType;
        
        /// <summary>
        /// Runs before this class is first used, so both the constructor taking a connection string
        /// and the static ConvertQueryResultsToBLArticles can rely on m_privateType.
        /// </summary>
        static DbBasedArticlesServer_Accessor() {
            m_privateType = new PrivateType("KnowledgeBase.BL, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" +
                    "", "KnowledgeBase.BL.DbBasedArticlesServer");
        }
        
        /// <summary>
        /// Keeps an existing PrivateObject, such as the one AttachShadow builds around a live
        /// server.
        /// </summary>
        public DbBasedArticlesServer_Accessor(PrivateObject privateObject) : 
                base(privateObject) {
        }
        
        /// <summary>
        /// Creates a fresh DbBasedArticlesServer by calling its one-string constructor through
        /// reflection. The resulting PrivateObject is stored in m_privateObject, which every
        /// instance method below uses. This path does not pass through the base constructor that
        /// takes a PrivateObject. Whatever the real constructor does with the connection string
        /// runs here, so any exception it throws surfaces from this call.
        /// </summary>
        public DbBasedArticlesServer_Accessor(string connection) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = connection;
            m_privateObject = new PrivateObject(m_privateType.ReferencedType, paramTypes, paramValues);
        }
        
        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }
        
        public static DbBasedArticlesServer_Accessor AttachShadow(object target) {
            return new DbBasedArticlesServer_Accessor(new PrivateObject(target, m_privateType));
        }
        
        /// <summary>
        /// Instance calls like this one rely on m_privateObject having been set by one of the two
        /// constructors. The empty type and value arrays select the parameterless GetTagCounts.
        /// </summary>
        [ShadowingAttribute("GetTagCounts@0")]
        public Dictionary<string, int> GetTagCounts() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((Dictionary<string, int>)(m_privateObject.Invoke("GetTagCounts", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The one string slot is declared as typeof(string), so a null search phrase is still
        /// matched to this method rather than failing the lookup.
        /// </summary>
        [ShadowingAttribute("GetArticlesForSearchPhrase@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForSearchPhrase(string searchPhrase) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = searchPhrase;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForSearchPhrase", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetAllArticles@0")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetAllArticles() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetAllArticles", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesForAuthor@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForAuthor(string author) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = author;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForAuthor", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesForTag@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForTag(string tag) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = tag;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForTag", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The DateTime argument is boxed into the value slot. The returned object must be a
        /// List&lt;IArticle&gt; or the cast throws.
        /// </summary>
        [ShadowingAttribute("GetArticlesForDate@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForDate(System.DateTime date) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.DateTime);
            paramValues[0] = ((object)(date));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForDate", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesFromDate@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesFromDate(System.DateTime date) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.DateTime);
            paramValues[0] = ((object)(date));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesFromDate", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The slot is typed as the IArticle interface, so any IArticle implementation fits it,
        /// including an Article_Accessor. The argument object is handed to the real SaveArticle as
        /// given.
        /// </summary>
        [ShadowingAttribute("SaveArticle@1")]
        public void SaveArticle(KnowledgeBase.BL.Interfaces.IArticle article) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(KnowledgeBase.BL.Interfaces.IArticle);
            paramValues[0] = article;
            m_privateObject.Invoke("SaveArticle", paramTypes, paramValues);
        }
        
        [ShadowingAttribute("GetNextId@0")]
        public System.Guid GetNextId() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((System.Guid)(m_privateObject.Invoke("GetNextId", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// DeleteArticle returns nothing, so the result of Invoke is discarded. Only the Guid
        /// passed decides which article the call targets.
        /// </summary>
        [ShadowingAttribute("DeleteArticle@1")]
        public void DeleteArticle(System.Guid articleId) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.Guid);
            paramValues[0] = ((object)(articleId));
            m_privateObject.Invoke("DeleteArticle", paramTypes, paramValues);
        }
        
        [ShadowingAttribute("GetArticle@1")]
        public KnowledgeBase.BL.Interfaces.IArticle GetArticle(System.Guid articleId) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.Guid);
            paramValues[0] = ((object)(articleId));
            return ((KnowledgeBase.BL.Interfaces.IArticle)(m_privateObject.Invoke("GetArticle", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Because this method is static, it goes through m_privateType rather than an instance.
        /// paramTypes names IQueryable&lt;KnowledgeBase.Data.Article&gt; exactly, so callers must
        /// pass a query over data-layer Article rows. The result comes back as a list of
        /// business-layer IArticle objects.
        /// </summary>
        [ShadowingAttribute("ConvertQueryResultsToBLArticles@1")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> ConvertQueryResultsToBLArticles(IQueryable<KnowledgeBase.Data.Article> queryResult) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(IQueryable<KnowledgeBase.Data.Article>);
            paramValues[0] = queryResult;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("ConvertQueryResultsToBLArticles", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Forwarded with empty argument arrays, and nothing is returned. The
        /// FileBasedArticlesServer wrapper exposes the same name and shape.
        /// </summary>
        [ShadowingAttribute("DeleteAllArticles@0")]
        public void DeleteAllArticles() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            m_privateObject.Invoke("DeleteAllArticles", paramTypes, paramValues);
        }
        
        /// <summary>
        /// Reads and writes the dc field on the wrapped server directly, with no accessor method
        /// involved. Assigning replaces the value held in that field on that one instance.
        /// </summary>
        [ShadowingAttribute("dc")]
        public KnowledgeBase.Data.KnowledgeBaseDataContext dc {
            get {
                return ((KnowledgeBase.Data.KnowledgeBaseDataContext)(m_privateObject.GetField("dc")));
            }
            set {
                m_privateObject.SetField("dc", value);
            }
        }
    }
}
