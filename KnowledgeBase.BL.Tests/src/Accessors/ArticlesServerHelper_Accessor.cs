/*
 * Exposes the static helper methods of ArticlesServerHelper in KnowledgeBase.BL to tests, invoking
 * them through a PrivateType built once in the static constructor. Apart from CreateArticlesServer
 * and GetNextId, each helper takes the articles as a plain Array plus at most one filter value.
 * Each call is forwarded unchanged, and the returned object is cast back to a list, a dictionary
 * or a single IArticle. Every forwarding method is static, so it can be called without creating or
 * attaching a wrapper. The instance constructor and AttachShadow matter only when a test holds a
 * live helper object.
 */
namespace KnowledgeBase.BL {
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    
    
    /// <summary>
    ///ArticlesServerHelper_Accessor 的 Accessor 类。
    ///</summary>
    [ShadowingAttribute("KnowledgeBase.BL.ArticlesServerHelper")]
    public class ArticlesServerHelper_Accessor : BaseShadow {
        
        /// <summary>
        ///用于特殊静态成员访问的类型。
        ///</summary>
        protected static PrivateType m_privateType;
        
        /// <summary>
        /// Resolves ArticlesServerHelper from the KnowledgeBase.BL assembly before any static
        /// helper below runs. Every forwarding method depends on m_privateType being set here.
        /// </summary>
        static ArticlesServerHelper_Accessor() {
            m_privateType = new PrivateType("KnowledgeBase.BL, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" +
                    "", "KnowledgeBase.BL.ArticlesServerHelper");
        }
        
        public ArticlesServerHelper_Accessor(PrivateObject privateObject) : 
                base(privateObject) {
        }
        
        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }
        
        public static ArticlesServerHelper_Accessor AttachShadow(object target) {
            return new ArticlesServerHelper_Accessor(new PrivateObject(target, m_privateType));
        }
        
        /// <summary>
        /// The parameters array sits in one slot typed object[], so the target receives the whole
        /// array as its second argument rather than spread across several arguments. A null array
        /// is passed through as null. The result is returned only as the IArticlesServer interface.
        /// </summary>
        [ShadowingAttribute("CreateArticlesServer@2")]
        public static KnowledgeBase.BL.Interfaces.IArticlesServer CreateArticlesServer(Type articlesServerType, object[] parameters) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Type);
            paramTypes[1] = typeof(object[]);
            paramValues[0] = articlesServerType;
            paramValues[1] = parameters;
            return ((KnowledgeBase.BL.Interfaces.IArticlesServer)(m_privateType.InvokeStatic("CreateArticlesServer", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The empty type and value arrays select the parameterless GetNextId. The Guid comes back
        /// boxed and is unboxed by the cast.
        /// </summary>
        [ShadowingAttribute("GetNextId@0")]
        public static System.Guid GetNextId() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((System.Guid)(m_privateType.InvokeStatic("GetNextId", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// typeof(Array) lets any array, such as an IArticle[], be passed in that slot. The
        /// returned object must really be a Dictionary&lt;string, int&gt; or the cast throws.
        /// </summary>
        [ShadowingAttribute("GetTagCounts@1")]
        public static Dictionary<string, int> GetTagCounts(Array articles) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(Array);
            paramValues[0] = articles;
            return ((Dictionary<string, int>)(m_privateType.InvokeStatic("GetTagCounts", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The search, author, tag and date helpers share one shape: the articles array first and
        /// the filter second. paramTypes fixes the second slot as string or DateTime, so the lookup
        /// still succeeds when the search phrase or author is null.
        /// </summary>
        [ShadowingAttribute("GetArticlesForSearchPhrase@2")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForSearchPhrase(Array articles, string searchPhrase) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(string);
            paramValues[0] = articles;
            paramValues[1] = searchPhrase;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("GetArticlesForSearchPhrase", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesForAuthor@2")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForAuthor(Array articles, string author) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(string);
            paramValues[0] = articles;
            paramValues[1] = author;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("GetArticlesForAuthor", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesForTag@2")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForTag(Array articles, string tag) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(string);
            paramValues[0] = articles;
            paramValues[1] = tag;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("GetArticlesForTag", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// GetArticlesForDate and GetArticlesFromDate take identical argument types, so only the
        /// method name string tells them apart. Swapping the names would compile and would run the
        /// other filter.
        /// </summary>
        [ShadowingAttribute("GetArticlesForDate@2")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForDate(Array articles, System.DateTime date) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(System.DateTime);
            paramValues[0] = articles;
            paramValues[1] = ((object)(date));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("GetArticlesForDate", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesFromDate@2")]
        public static List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesFromDate(Array articles, System.DateTime date) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(System.DateTime);
            paramValues[0] = articles;
            paramValues[1] = ((object)(date));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateType.InvokeStatic("GetArticlesFromDate", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Passes the boxed articleId as the second argument and returns the single result typed as
        /// IArticle.
        /// </summary>
        [ShadowingAttribute("GetArticle@2")]
        public static KnowledgeBase.BL.Interfaces.IArticle GetArticle(Array articles, System.Guid articleId) {
            Type[] paramTypes = new Type[2];
            object[] paramValues = new object[2];
            paramTypes[0] = typeof(Array);
            paramTypes[1] = typeof(System.Guid);
            paramValues[0] = articles;
            paramValues[1] = ((object)(articleId));
            return ((KnowledgeBase.BL.Interfaces.IArticle)(m_privateType.InvokeStatic("GetArticle", paramTypes, paramValues)));
        }
    }
}
