// Stand-in for System.Web.Optimization, which no package source here serves: only the members
// BundleConfig calls. It keeps the registered bundles and their files; it bundles and minifies nothing.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public string Path { get; private set; }

        public List<string> Files { get; private set; }

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
            Files = new List<string>();
        }

        public Bundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class BundleCollection : List<Bundle>
    {
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
