/*
 * Lets test code reach the Article type in the KnowledgeBase.BL assembly through MSTest reflection
 * wrappers, so its members can be called by name. A PrivateType built once in the static
 * constructor serves the static FromDBData factory and AttachShadow. Each instance wraps one
 * target in a PrivateObject, and every property getter and setter goes through it. Because the
 * class also implements IArticle, a wrapped article can be passed to any code that expects that
 * interface. Member names are resolved only at run time, so a renamed or re-typed member on
 * Article fails when the call runs, not when the tests compile.
 */
namespace KnowledgeBase.BL {
    using System;
    using System.Reflection;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    
    
    /// <summary>
    ///Article_Accessor 的 Accessor 类。
    ///</summary>
    [ShadowingAttribute("KnowledgeBase.BL.Article")]
    public class Article_Accessor : BaseShadow, KnowledgeBase.BL.Interfaces.IArticle {
        
        /// <summary>
        ///用于特殊静态成员访问的类型。
        ///</summary>
        protected static PrivateType m_privateType;
        
        /// <summary>
        /// The static constructor runs before this class is first used, so m_privateType is ready
        /// for FromDBData, ShadowedType and AttachShadow. If the assembly or type named here cannot
        /// be loaded, the resulting exception makes every later use of the class fail with a
        /// TypeInitializationException.
        /// </summary>
        static Article_Accessor() {
            m_privateType = new PrivateType("KnowledgeBase.BL, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" +
                    "", "KnowledgeBase.BL.Article");
        }
        
        /// <summary>
        /// Keeps an existing PrivateObject. AttachShadow builds such an object from a plain target
        /// and m_privateType.
        /// </summary>
        public Article_Accessor(PrivateObject privateObject) : 
                base(privateObject) {
        }
        
        public static PrivateType ShadowedType {
            get {
                return m_privateType;
            }
        }
        
        /// <summary>
        /// Pairs the target with m_privateType so that member lookups run against Article's type.
        /// The target must be an Article for get_Id and the other names to be found on it.
        /// </summary>
        public static Article_Accessor AttachShadow(object target) {
            return new Article_Accessor(new PrivateObject(target, m_privateType));
        }
        
        [ShadowingAttribute("FromDBData@6")]
        public static KnowledgeBase.BL.Article FromDBData(System.Guid id, string title, string body, string author, string tags, System.DateTime dateCreated) {
            Type[] paramTypes = new Type[6];
            object[] paramValues = new object[6];
            paramTypes[0] = typeof(System.Guid);
            paramTypes[1] = typeof(string);
            paramTypes[2] = typeof(string);
            paramTypes[3] = typeof(string);
            paramTypes[4] = typeof(string);
            paramTypes[5] = typeof(System.DateTime);
            paramValues[0] = ((object)(id));
            paramValues[1] = title;
            paramValues[2] = body;
            paramValues[3] = author;
            paramValues[4] = tags;
            paramValues[5] = ((object)(dateCreated));
            return ((KnowledgeBase.BL.Article)(m_privateType.InvokeStatic("FromDBData", paramTypes, paramValues)));
        }
        
        /// <summary>
        /// Each accessor calls the get_Id or set_Id method by name, with an empty or one-slot
        /// argument list.
        /// </summary>
        [ShadowingAttribute("Id")]
        public System.Guid Id {
            [ShadowingAttribute("get_Id@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((System.Guid)(m_privateObject.Invoke("get_Id", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_Id@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(System.Guid);
                // The Guid is boxed into the single value slot, and typeof(Guid) in the type slot
                // lets the one-argument setter be matched.
                paramValues[0] = ((object)(value));
                m_privateObject.Invoke("set_Id", paramTypes, paramValues);
            }
        }
        
        /// <summary>
        /// Author, Body, Title and Tags all follow this pattern with typeof(string). A null value
        /// is still passed and matched, because the declared type in paramTypes drives the lookup,
        /// not the runtime type of the value.
        /// </summary>
        [ShadowingAttribute("Author")]
        public string Author {
            [ShadowingAttribute("get_Author@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_Author", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_Author@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(string);
                paramValues[0] = value;
                m_privateObject.Invoke("set_Author", paramTypes, paramValues);
            }
        }
        
        [ShadowingAttribute("Body")]
        public string Body {
            [ShadowingAttribute("get_Body@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_Body", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_Body@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(string);
                paramValues[0] = value;
                m_privateObject.Invoke("set_Body", paramTypes, paramValues);
            }
        }
        
        [ShadowingAttribute("Title")]
        public string Title {
            [ShadowingAttribute("get_Title@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_Title", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_Title@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(string);
                paramValues[0] = value;
                m_privateObject.Invoke("set_Title", paramTypes, paramValues);
            }
        }
        
        [ShadowingAttribute("Tags")]
        public string Tags {
            [ShadowingAttribute("get_Tags@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((string)(m_privateObject.Invoke("get_Tags", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_Tags@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(string);
                paramValues[0] = value;
                m_privateObject.Invoke("set_Tags", paramTypes, paramValues);
            }
        }
        
        /// <summary>
        /// DateTime, like Guid, is a value type. It is boxed on the way in and unboxed by the cast
        /// on the way out.
        /// </summary>
        [ShadowingAttribute("DateCreated")]
        public System.DateTime DateCreated {
            [ShadowingAttribute("get_DateCreated@0")]
            get {
                Type[] paramTypes = new Type[0];
                object[] paramValues = new object[0];
                return ((System.DateTime)(m_privateObject.Invoke("get_DateCreated", paramTypes, paramValues)));
            }
            [ShadowingAttribute("set_DateCreated@1")]
            set {
                Type[] paramTypes = new Type[1];
                object[] paramValues = new object[1];
                paramTypes[0] = typeof(System.DateTime);
                paramValues[0] = ((object)(value));
                m_privateObject.Invoke("set_DateCreated", paramTypes, paramValues);
            }
        }
        
        /// <summary>
        /// Unlike Id, which goes through get_Id and set_Id, this reads and writes the field named
        /// id directly. Any logic in the Id accessors is therefore bypassed.
        /// </summary>
        [ShadowingAttribute("id")]
        public System.Guid id {
            get {
                return ((System.Guid)(m_privateObject.GetField("id")));
            }
            set {
                m_privateObject.SetField("id", value);
            }
        }
    }
}
