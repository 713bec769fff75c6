using System;
using System.Linq;

namespace TmBase.Utility
{
    /// <summary>
    /// Makes paths relative to the folder of one file; paths on another drive or root stay as they
    /// are.
    /// </summary>
    public class RelativePath
    {
        private static readonly char[] Separators = {'\\', '/'};

        private readonly string root;
        private readonly string[] folder;

        public RelativePath (string FullName)
        {
            root = get_root (FullName);
            var parts = split (FullName);
            folder = parts.Take (parts.Length - 1).ToArray ();
        }

        public string GetRelativePath (string Target)
        {
            if (string.IsNullOrEmpty (Target) || root == null || !string.Equals (get_root (Target), root, StringComparison.OrdinalIgnoreCase))
            {
                return Target;
            }
            var parts = split (Target);
            var same = 0;
            while (same < folder.Length && same < parts.Length && string.Equals (folder[same], parts[same], StringComparison.OrdinalIgnoreCase))
            {
                same++;
            }
            var separator = Target.IndexOf ('\\') >= 0 ? "\\" : "/";
            var relative = Enumerable.Repeat ("..", folder.Length - same).Concat (parts.Skip (same));
            var path = string.Join (separator, relative);
            return path == "" ? "." : path;
        }

        /// <summary>
        /// The drive ("C:"), the UNC share, or "/" for a rooted path; null for a relative one.
        /// </summary>
        private static string get_root (string path)
        {
            if (path == null)
            {
                return null;
            }
            if (path.Length >= 2 && path[1] == ':' && char.IsLetter (path[0]))
            {
                return path.Substring (0, 2);
            }
            if (path.StartsWith ("\\\\") || path.StartsWith ("//"))
            {
                return "//" + string.Join ("/", path.Split (Separators, StringSplitOptions.RemoveEmptyEntries).Take (2));
            }
            if (path.Length >= 1 && Array.IndexOf (Separators, path[0]) >= 0)
            {
                return "/";
            }
            return null;
        }

        /// <summary>
        /// The folder and file names after the root.
        /// </summary>
        private static string[] split (string path)
        {
            var parts = path.Split (Separators, StringSplitOptions.RemoveEmptyEntries);
            var skip = path.Length >= 2 && path[1] == ':' ? 1 : (path.StartsWith ("\\\\") || path.StartsWith ("//") ? 2 : 0);
            return parts.Skip (skip).ToArray ();
        }
    }
}
