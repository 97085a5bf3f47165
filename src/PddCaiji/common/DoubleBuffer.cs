/*
 * Extension that switches on a ListView's non-public DoubleBuffered property through reflection,
 * which reduces flicker when rows redraw.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace PddCaiji.common
{
	public static class DoubleBuffer
	{
		public static void DoubleBufferedListView(this ListView lv, bool flag)
		{
			Type type = lv.GetType();
			PropertyInfo property = type.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
			property.SetValue(lv, flag, null);
		}
	}
}
