/*
 * Helpers for the layout code in Build: a one-time initialization flag, an icon loader with
 * fallbacks, and an action-group lookup that returns null for every name.
 */
using System;

namespace Stetic
{
	internal class Gui
	{
		private static bool initialized;
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
				
				
			}
		}
	}
	internal class IconLoader
	{
		public static Gdk.Pixbuf LoadIcon(Gtk.Widget widget, string name, Gtk.IconSize size)
		{
			// Tries the stock icon set first; on null it moves on to the icon theme at the pixel
			// width of the requested size.
			Gdk.Pixbuf val = widget.RenderIcon (name, size, null);
			if (val != null)
				return val;
			
			int w, h;
			Gtk.Icon.SizeLookup (size, out w, out h);
			try {
				return Gtk.IconTheme.Default.LoadIcon (name, w, 0);
			} catch (Exception) {
				// A theme failure retries once with the missing-image icon; if that fails too, a
				// w-by-w white square with a black border and a red cross is drawn, e.g. for w =
				// 16 one stroke runs from (4,4) to (11,11).
				if (name != "gtk-missing-image") {
					return IconLoader.LoadIcon (widget, "gtk-missing-image", size);
				}
				Gdk.Pixmap pmap = new Gdk.Pixmap (Gdk.Screen.Default.RootWindow, w, w);
				Gdk.GC gc = new Gdk.GC (pmap);
				gc.RgbFgColor = new Gdk.Color (255, 255, 255);
				pmap.DrawRectangle (gc, true, 0, 0, w, w);
				gc.RgbFgColor = new Gdk.Color (0, 0, 0);
				pmap.DrawRectangle (gc, false, 0, 0, w - 1, w - 1);
				gc.SetLineAttributes (3, Gdk.LineStyle.Solid, Gdk.CapStyle.Round, Gdk.JoinStyle.Round);
				gc.RgbFgColor = new Gdk.Color (255, 0, 0);
				pmap.DrawLine (gc, w / 4, w / 4, w - 1 - w / 4, w - 1 - w / 4);
				pmap.DrawLine (gc, w - 1 - w / 4, w / 4, w / 4, w - 1 - w / 4);
				return Gdk.Pixbuf.FromDrawable (pmap, pmap.Colormap, 0, 0, 0, 0, w, w); 
			}
		}
	}
	internal class ActionGroups
	{
		public static Gtk.ActionGroup GetActionGroup (Type type)
		{
			return GetActionGroup (type.FullName);
		}
		
		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
