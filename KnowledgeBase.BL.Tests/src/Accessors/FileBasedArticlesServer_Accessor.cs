/*
 * Gives tests reflective access to FileBasedArticlesServer in KnowledgeBase.BL, which holds a list
 * field named articles and an ArticlesFile property. A wrapper either creates a new server from a
 * file path through its one-string constructor or attaches to an existing instance. It then
 * forwards every IArticlesServer call by name to that instance, plus SaveArticles and a
 * GetAllArticles overload that takes a bool. The articles and ArticlesFile members let a test read
 * or replace that state without going through the server's other methods. Static setup happens
 * once, and every instance member depends on the PrivateObject chosen at construction.
 */
namespace KnowledgeBase.BL {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    
    
    /// <summary>
    ///FileBasedArticlesServer_Accessor 的 Accessor 类。
    ///</summary>
    [ShadowingAttribute("KnowledgeBase.BL.FileBasedArticlesServer")]
    public class FileBasedArticlesServer_Accessor : BaseShadow, KnowledgeBase.BL.Interfaces.IArticlesServer {
        
        /// <summary>
        ///用于特殊静态成员访问的类型。
        ///</summary>
        protected static PrivateType m_privateType;
        
        /// <summary>
        /// Runs before this class is first used, so the constructor taking a file path and
        /// AttachShadow both find m_privateType already set.
        /// </summary>
        static FileBasedArticlesServer_Accessor() {
            m_privateType = new PrivateType("KnowledgeBase.BL, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" +
                    "", "KnowledgeBase.BL.FileBasedArticlesServer");
        }
        
        public FileBasedArticlesServer_Accessor(PrivateObject privateObject) : 
                base(privateObject) {
        }
        
        /// <summary>
        /// Builds a new FileBasedArticlesServer from articlesFile through its one-string
        /// constructor and stores the PrivateObject that all instance members below use. Anything
        /// the real constructor does with the path, including any exception it throws, happens
        /// during this call.
        /// </summary>
        public FileBasedArticlesServer_Accessor(string articlesFile) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = articlesFile;
            m_privateObject = new PrivateObject(m_privateType.ReferencedType, paramTypes, paramValues);
        }
        
        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }
        
        /// <summary>
        /// The target must be a FileBasedArticlesServer for the member names used below to be
        /// found.
        /// </summary>
        public static FileBasedArticlesServer_Accessor AttachShadow(object target) {
            return new FileBasedArticlesServer_Accessor(new PrivateObject(target, m_privateType));
        }
        
        /// <summary>
        /// DbBasedArticlesServer_Accessor implements IArticlesServer without a SaveArticles method,
        /// so this method is not part of that interface. It is reachable only through this
        /// wrapper's explicit call by name.
        /// </summary>
        [ShadowingAttribute("SaveArticles@0")]
        public void SaveArticles() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            m_privateObject.Invoke("SaveArticles", paramTypes, paramValues);
        }
        
        [ShadowingAttribute("DeleteAllArticles@0")]
        public void DeleteAllArticles() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            m_privateObject.Invoke("DeleteAllArticles", paramTypes, paramValues);
        }
        
        [ShadowingAttribute("DeleteArticle@1")]
        public void DeleteArticle(System.Guid articleId) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.Guid);
            paramValues[0] = ((object)(articleId));
            m_privateObject.Invoke("DeleteArticle", paramTypes, paramValues);
        }
        
        [ShadowingAttribute("GetArticlesForSearchPhrase@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForSearchPhrase(string searchPhrase) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = searchPhrase;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForSearchPhrase", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Two GetAllArticles methods share a name, so paramTypes is what tells them apart. The
        /// empty array here selects the parameterless one.
        /// </summary>
        [ShadowingAttribute("GetAllArticles@0")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetAllArticles() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetAllArticles", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// typeof(bool) selects the overload that takes refresh. For example, GetAllArticles(true)
        /// sends one boxed true with a bool type. Like SaveArticles, this overload is absent from
        /// DbBasedArticlesServer_Accessor and so lies outside IArticlesServer.
        /// </summary>
        [ShadowingAttribute("GetAllArticles@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetAllArticles(bool refresh) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(bool);
            paramValues[0] = ((object)(refresh));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetAllArticles", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The Guid is boxed into the single value slot. The result is typed only as IArticle.
        /// </summary>
        [ShadowingAttribute("GetArticle@1")]
        public KnowledgeBase.BL.Interfaces.IArticle GetArticle(System.Guid articleId) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.Guid);
            paramValues[0] = ((object)(articleId));
            return ((KnowledgeBase.BL.Interfaces.IArticle)(m_privateObject.Invoke("GetArticle", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// The author slot is declared as string, so a null author still matches this method.
        /// </summary>
        [ShadowingAttribute("GetArticlesForAuthor@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForAuthor(string author) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = author;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForAuthor", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// This method and GetArticlesFromDate below have the same DateTime signature, so only the
        /// name string selects between them.
        /// </summary>
        [ShadowingAttribute("GetArticlesForDate@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForDate(System.DateTime date) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(System.DateTime);
            paramValues[0] = ((object)(date));
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForDate", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetArticlesForTag@1")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> GetArticlesForTag(string tag) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(string);
            paramValues[0] = tag;
            return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(m_privateObject.Invoke("GetArticlesForTag", paramTypes, paramValues)));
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
        /// SaveArticle takes one IArticle while SaveArticles takes none. Both the name string and
        /// the argument arrays must agree for the intended method to be found.
        /// </summary>
        [ShadowingAttribute("SaveArticle@1")]
        public void SaveArticle(KnowledgeBase.BL.Interfaces.IArticle article) {
            Type[] paramTypes = new Type[1];
            object[] paramValues = new object[1];
            paramTypes[0] = typeof(KnowledgeBase.BL.Interfaces.IArticle);
            paramValues[0] = article;
            m_privateObject.Invoke("SaveArticle", paramTypes, paramValues);
        }
        
        /// <summary>
        /// The empty arrays select the parameterless GetNextId, and the cast unboxes the returned
        /// Guid.
        /// </summary>
        [ShadowingAttribute("GetNextId@0")]
        public System.Guid GetNextId() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((System.Guid)(m_privateObject.Invoke("GetNextId", paramTypes, paramValues)));
        }
        
        [ShadowingAttribute("GetTagCounts@0")]
        public Dictionary<string, int> GetTagCounts() {
            Type[] paramTypes = new Type[0];
            object[] paramValues = new object[0];
            return ((Dictionary<string, int>)(m_privateObject.Invoke("GetTagCounts", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Unlike articles, this property goes through the get_ArticlesFile and set_ArticlesFile
        /// methods, so any logic in them runs. A null path is still matched because paramTypes
        /// declares string.
        /// </summary>
        [ShadowingAttribute("ArticlesFile")]
        public string ArticlesFile {
            [ShadowingAttribute("get_ArticlesFile@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_ArticlesFile", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_ArticlesFile@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(string);
                paramValues[0] = value;
                m_privateObject.Invoke("set_ArticlesFile", paramTypes, paramValues);
            }
        }
        
        /// <summary>
        /// The getter checks whether the declared type derives from BaseShadow and, if so, wraps
        /// the value through that type's static AttachShadow. List&lt;IArticle&gt; does not derive
        /// from BaseShadow, so the stored list is returned as it is.
        /// </summary>
        [ShadowingAttribute("articles")]
        public List<KnowledgeBase.BL.Interfaces.IArticle> articles {
            get {
                object obj;
                obj = m_privateObject.GetField("articles");
                Type t;
                t = typeof(List<KnowledgeBase.BL.Interfaces.IArticle>);
                if (t.IsSubclassOf(typeof(BaseShadow))) {
                    MethodInfo mInfo;
                    mInfo = t.GetMethod("AttachShadow");
                    object[] paramArray;
                    paramArray = new object[1];
                    paramArray[0] = obj;
                    obj = mInfo.Invoke(null, paramArray);
                }
                return ((List<KnowledgeBase.BL.Interfaces.IArticle>)(obj));
            }
            // Stores the given list in the field directly, with no unwrapping step. Assigning null
            // leaves the field null.
            set {
                m_privateObject.SetField("articles", value);
            }
        }
    }
}
