using System.Collections.Generic;
using UnityEngine;

namespace ExtensityMethodLibrary
{
	public static class ExtensityMethod
	{
		// At once, so editor tools see it gone straight away.
		public static void DestroyObject (GameObject obj)
		{
			Object.DestroyImmediate (obj);
		}

		// Drops destroyed entries (they compare == null).
		public static void ClearNullItem<T> (ref List<T> list) where T : Object
		{
			list.RemoveAll (item => item == null);
		}
	}
}
