// Stand-in for the base class and attribute of Visual Studio's private accessors, which no served
// package holds beside MSTest 2.x: only what the test project's accessors use.
using System;

namespace Microsoft.VisualStudio.TestTools.UnitTesting
{
    public abstract class BaseShadow
    {
        /// <summary>
        /// The shadowed object that each accessor member forwards to.
        /// </summary>
        protected PrivateObject m_privateObject;

        protected BaseShadow()
        {
        }

        protected BaseShadow(PrivateObject privateObject)
        {
            m_privateObject = privateObject;
        }
    }

    /// <summary>
    /// Names the member of the shadowed type that an accessor member stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class ShadowingAttribute : Attribute
    {
        public ShadowingAttribute(string shadowedName)
        {
        }
    }
}
