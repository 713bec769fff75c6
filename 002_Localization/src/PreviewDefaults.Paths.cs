using System;
using System.IO;
namespace Localization
{
	public partial class PreviewDefaults
	{
		/// <summary>
		/// Trims spaces and the quotes a pasted or dropped path may carry. An http(s) address stays
		/// as it is; any other path is resolved to a full local path. Null stays null.
		/// </summary>
		public static string NormalizePath(string path)
		{
			if (path == null)
			{
				return null;
			}
			path = path.Trim().Trim('"');
			return IsWebAddress(path) ? path : ResolvePath(path);
		}
		/// <summary>
		/// A file: URI gives its local path; any other path is made full against the current
		/// folder.
		/// </summary>
		public static string ResolvePath(string path)
		{
			if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				return new Uri(path).LocalPath;
			}
			return Path.GetFullPath(path);
		}
		public static bool IsWebAddress(string path)
		{
			return path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
		}
	}
}
