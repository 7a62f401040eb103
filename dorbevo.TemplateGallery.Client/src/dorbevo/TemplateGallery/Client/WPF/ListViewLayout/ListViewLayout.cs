using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace dorbevo.TemplateGallery.Client.WPF.ListViewLayout
{
	/// <summary>
	/// Abstract base class for ListView GridViewColumns whose displayed value is produced by a converter.
	/// </summary>
	public abstract class ConverterGridViewColumn : GridViewColumn, IValueConverter
	{
		/// <summary>
		/// The type that the bound values must be an instance of.
		/// </summary>
		private readonly Type _bindingType;

		/// <summary>
		/// Converts the value from the bound object property to the value displayed in the GridViewColumn.
		/// </summary>
		/// <param name="value">The bound property of the object.</param>
		/// <remarks>This method is abstract and needs to be implemented in derived classes.</remarks>
		/// <returns>The converted value.</returns>
		protected abstract object ConvertValue(object value);

		/// <summary>
		/// Initializes a new instance of the <see cref="ConverterGridViewColumn"/> class for the given bindingType.
		/// </summary>
		/// <param name="bindingType">Type of the bound object. Is given in the derived classes.</param>
		/// <exception cref="ArgumentNullException"><paramref name="bindingType"/> is a <see langword="null"/> 
		/// reference.</exception>
		protected ConverterGridViewColumn(Type bindingType)
		{
			if (bindingType == null) { throw new ArgumentNullException("bindingType"); }

			_bindingType = bindingType;
			// A Binding without a Path passes the whole row item to the converter, so BindingType
			// is the type of the row objects, not of one of their properties.
			Binding binding = new Binding();
			// One-way because ConvertBack always throws NotSupportedException.
			binding.Mode = BindingMode.OneWay;
			binding.Converter = this;
			this.DisplayMemberBinding = binding;
		}

		/// <summary>
		/// Gets the type of the allowed bound items.
		/// </summary>
		/// <value>The type of the bound items, allowed in the ConverterGridViewColumn.</value>
		public Type BindingType
		{
			get { return this._bindingType; }
		}

		/// <summary>
		/// Determines if the bound object is of the correct type and calls the ConvertValue.
		/// </summary>
		/// <param name="value">The bound property of the object.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">An optional parameter.</param>
		/// <param name="culture">The culture used for conversion.</param>
		/// <exception cref="InvalidOperationException">The view-model property bound to the current column is 
		/// not an instance of the expected type</exception>
		/// <returns>The converted value.</returns>
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// IsInstanceOfType is false for null, so a null row item also throws.
			if (!this._bindingType.IsInstanceOfType(value))
			{
				throw new InvalidOperationException();
			}
			// Derived classes only ever see values of BindingType.
			return this.ConvertValue(value);
		}

		/// <summary>
		/// Not supported; the column binding is one-way.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">An optional parameter.</param>
		/// <param name="culture">The culture used for conversion.</param>
		/// <returns>Never returns.</returns>
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Reached only if the binding is made two-way; the constructor sets OneWay.
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Abstract base class for column layout definitions.
	/// </summary>
	public abstract partial class LayoutColumn
	{
		/// <summary>
		/// Gets the column width.
		/// </summary>
		/// <param name="column">The column from which the width will be obtained.</param>
		/// <param name="dp">The column width property.</param>
		/// <returns>
		/// The column width or null if not set.
		/// </returns>
		protected static double? GetColumnWidth(GridViewColumn column, DependencyProperty dp)
		{
			if (column == null) { throw new ArgumentNullException("column"); }
			object obj = column.ReadLocalValue(dp);
			// ReadLocalValue yields DependencyProperty.UnsetValue when nothing is set locally, and
			// may yield a binding expression; the type check keeps only a directly set double.
			if ((obj != null) && (obj.GetType() == dp.PropertyType))
			{
				return (double)obj;
			}
			return null;
		}
	}

	/// <summary>
	/// The FixedColumn can be used on a MS ListView - GridViewColumn to indicate that its width is fixed and should not
	/// be auto-generated.
	/// </summary>
	public sealed class FixedColumn : LayoutColumn
	{
		/// <summary>
		/// Identifies the column width property.
		/// </summary>
		public static readonly DependencyProperty WidthProperty = DependencyProperty.RegisterAttached("FixedColumn.Width", typeof(double), typeof(FixedColumn));

		/// <summary>
		/// Gets the column width value.
		/// </summary>
		/// <param name="obj">The object on which the value is determined.</param>
		/// <returns>The column width.</returns>
		public static double GetWidth(DependencyObject obj)
		{
			// Returns the registered default of 0.0 when the property is unset; use IsFixedColumn
			// or GetFixedWidth to tell unset from zero.
			return (double)obj.GetValue(WidthProperty);
		}

		/// <summary>
		/// Sets the column width value.
		/// </summary>
		/// <param name="obj">The object on which the value is assigned.</param>
		/// <param name="width">The width.</param>
		public static void SetWidth(DependencyObject obj, double width)
		{
			obj.SetValue(WidthProperty, width);
		}

		/// <summary>
		/// Determines whether a specified GridViewColumn is a fixed column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <returns>
		/// 	<c>true</c> if the specified column is a fixed column; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsFixedColumn(GridViewColumn column)
		{
			// A null column counts as not fixed rather than throwing.
			return (column != null) ? LayoutColumn.HasPropertyValue(column, FixedColumn.WidthProperty) : false;
		}

		/// <summary>
		/// Gets the specified fixed width column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <returns>The fixed width value or null if not set.</returns>
		public static double? GetFixedWidth(GridViewColumn column)
		{
			// Unlike IsFixedColumn, a null column throws ArgumentNullException here.
			return LayoutColumn.GetColumnWidth(column, FixedColumn.WidthProperty);
		}

		/// <summary>
		/// Applies a fixed width to a specified GridViewColumn.
		/// </summary>
		/// <param name="gridViewColumn">The column.</param>
		/// <param name="width">The new width value.</param>
		/// <returns>The column specified.</returns>
		public static GridViewColumn ApplyWidth(GridViewColumn gridViewColumn, double width)
		{
			// Returns the same column so the call can be used inline when building columns.
			FixedColumn.SetWidth(gridViewColumn, width);
			return gridViewColumn;
		}

		/// <summary>
		/// Prevents a default instance of the <see cref="FixedColumn"/> class from being created.
		/// </summary>
		private FixedColumn()
		{
		}
	}

	/// <summary>
	/// Abstract base class for ListView GridViewColumns containing images.
	/// </summary>
	public abstract class ImageGridViewColumn : GridViewColumn, IValueConverter
	{
		/// <summary>
		/// Gets the image source.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The image source.</returns>
		protected abstract ImageSource GetImageSource(object value);

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageGridViewColumn" /> class without stretching the image.
		/// </summary>
		protected ImageGridViewColumn()
			: this(Stretch.None)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageGridViewColumn"/> class.
		/// </summary>
		/// <param name="imageStretch">The image stretch.</param>
		protected ImageGridViewColumn(System.Windows.Media.Stretch imageStretch)
		{
			// The cell is an Image built through a FrameworkElementFactory. GridView uses
			// CellTemplate only while DisplayMemberBinding is null, so derived classes must leave
			// it unset.
			FrameworkElementFactory img = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
			// No Path, so GetImageSource receives the whole row item.
			Binding bindingSource = new Binding();
			bindingSource.Converter = this;
			bindingSource.Mode = BindingMode.OneWay;
			img.SetBinding(System.Windows.Controls.Image.SourceProperty, bindingSource);

			Binding bindingStretch = new Binding();
			// The stretch value itself is the Source, so every cell of the column gets the same
			// fixed Stretch.
			bindingStretch.Source = imageStretch;
			img.SetBinding(System.Windows.Controls.Image.StretchProperty, bindingStretch);

			System.Windows.DataTemplate dataTemplate = new System.Windows.DataTemplate();
			dataTemplate.VisualTree = img;
			this.CellTemplate = dataTemplate;
		}

		/// <summary>
		/// Converts the bound value of the DataItem to the image shown in the cell.
		/// </summary>
		/// <param name="value">The bound property of the DataItem.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>The image source for the value.</returns>
		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// No type check here, unlike ConverterGridViewColumn; the raw row item, possibly null,
			// goes straight to GetImageSource.
			return this.GetImageSource(value);
		}

		/// <summary>
		/// Not supported; the image binding is one-way.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>Never returns.</returns>
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
