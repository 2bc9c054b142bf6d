// Stand-in for Boo's runtime (Boo.Lang), which decompiled UnityScript calls and no registry serves.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);
	}
}
