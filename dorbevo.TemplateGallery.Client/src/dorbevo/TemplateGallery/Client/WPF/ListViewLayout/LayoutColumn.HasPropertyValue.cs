using System.Windows;
using System.Windows.Controls;

namespace dorbevo.TemplateGallery.Client.WPF.ListViewLayout
{
	public abstract partial class LayoutColumn
	{
		/// <summary>
		/// True only for a local value, a binding included. Values from styles or defaults count as
		/// unset.
		/// </summary>
		protected static bool HasPropertyValue(GridViewColumn column, DependencyProperty dp)
		{
			return column.ReadLocalValue(dp) != DependencyProperty.UnsetValue;
		}
	}
}
