using UnityEngine;

namespace DarkTonic.MasterAudio {
	public static class UtilStrings {
		public static string TrimSpace(string untrimmed) {
			if (string.IsNullOrEmpty(untrimmed)) {
				// Null and empty both return an empty string.
				return string.Empty;
			}
			
			return untrimmed.Trim();
		}
		
		/* Replace dynamically built file paths (strings) to pass safely to XML. */
		public static string ReplaceUnsafeChars(string source) {
			// & must go first, or the & inside the later entities would be escaped again.
			source = source.Replace("&", "&amp;");
			source = source.Replace("'", "&apos;");
			source = source.Replace("\"", "&quot;");
			
			return source;
		}
	}
}
