// Stand-in for the UnityScript and Boo runtimes that Unity ships: Level_GUI calls one extension of
// UnityScript.Lang, and four scripts import Boo.Lang but use nothing from it.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}

namespace Boo.Lang
{
}
