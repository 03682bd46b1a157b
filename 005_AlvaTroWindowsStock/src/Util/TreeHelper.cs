/*
 * Finds a named element in the control's applied template, with templatedParent as the template's
 * owner.
 */
using System.Windows;
using System.Windows.Controls;


namespace AlvaTro.Windows.Stock.Util
{
	public static class TreeHelper
	{
		public static object TemplateFindName(string name, FrameworkElement templatedParent)
		{
			return ((Control)templatedParent).Template.FindName(name, templatedParent);
		}
	}
}
