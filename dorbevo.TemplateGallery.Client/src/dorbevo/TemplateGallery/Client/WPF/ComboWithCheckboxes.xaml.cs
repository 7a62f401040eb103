/*
 * A multi-select drop-down whose item list carries a check box per entry. Setting ItemsSource
 * makes ItemSourcePropertyChanged wrap the items in a BindableItemList of BindableItem entries, or
 * reuse the list if one is given. That list is stored in the BindableItemList property. Each
 * check-box click, or a Reset notification on that list, calls SetItems. SetItems rebuilds Text
 * from the selected titles and adds or removes the underlying items in SelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace dorbevo.TemplateGallery.Client.WPF
{
    public partial class ComboWithCheckboxes : UserControl
    {
        /// <summary>
        /// Holds the wrapper list built by ItemSourcePropertyChanged; SetItems reads it and expects
        /// it to be set whenever ItemsSource is non-null.
        /// </summary>
        public static readonly DependencyProperty BindableItemListProperty =
            DependencyProperty.Register("BindableItemList", typeof(BindableItemList), typeof(ComboWithCheckboxes));

        /// <summary>
        /// Changing this value runs ItemSourcePropertyChanged, which rebuilds BindableItemList.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboWithCheckboxes),
            new UIPropertyMetadata(ItemSourcePropertyChanged));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ComboWithCheckboxes),
            new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty DefaultTextProperty =
            DependencyProperty.Register("DefaultText", typeof(string), typeof(ComboWithCheckboxes),
            new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty DisplayMemberPathProperty =
           DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(ComboWithCheckboxes));

        /// <summary>
        /// SetItems only updates this collection when the bound object implements IList; otherwise
        /// it is left untouched.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
           DependencyProperty.Register("SelectedItems", typeof(IEnumerable), typeof(ComboWithCheckboxes));

        /// <summary>
        /// Defaults to ", " and is copied into a BindableItemList whose DisplaySep is still null,
        /// so a list with its own separator keeps it.
        /// </summary>
        public static readonly DependencyProperty DisplaySeparatorProperty =
           DependencyProperty.Register("DisplaySeparator", typeof(string), typeof(ComboWithCheckboxes), new FrameworkPropertyMetadata(", ")); 

        public ComboWithCheckboxes()
        {
            InitializeComponent();
        }

        public BindableItemList BindableItemList
        {
            get
            {
                return (BindableItemList)this.GetValue(BindableItemListProperty);
            }
            set
            {
                this.SetValue(BindableItemListProperty, value);
            }
        }

        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)this.GetValue(ItemsSourceProperty);
            }
            set
            {
                this.SetValue(ItemsSourceProperty, value);
            }
        }

        public string Text
        {
            get
            {
                return (String)this.GetValue(TextProperty);
            }
            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        public string DefaultText
        {
            get
            {
                return (string)this.GetValue(DefaultTextProperty);
            }
            set
            {
                this.SetValue(DefaultTextProperty, value);
            }
        }

        public string DisplayMemberPath
        {
            get
            {
                return (string)this.GetValue(DisplayMemberPathProperty);
            }
            set
            {
                this.SetValue(DisplayMemberPathProperty, value);
            }
        }

        public IEnumerable SelectedItems
        {
            get
            {
                return (IEnumerable)this.GetValue(SelectedItemsProperty);
            }
            set
            {
                this.SetValue(SelectedItemsProperty, value);
            }
        }

        public string DisplaySeparator
        {
            get
            {
                return (string)this.GetValue(DisplaySeparatorProperty);
            }
            set
            {
                this.SetValue(DisplaySeparatorProperty, value);
            }
        }

        /// <summary>
        /// Marking the click handled after refreshing stops the routed event from reaching
        /// ancestors that would otherwise react to it.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            this.SetItems();

            e.Handled = true;
        }

        /// <summary>
        /// Recomputes the shown text and syncs SelectedItems with the IsSelected flags. It can be
        /// called directly after changing flags in code.
        /// </summary>
        public void SetItems()
        {
            if (this.ItemsSource == null)
            {
                // With no items, Text falls back to a localized resource string instead of the
                // joined titles.
                this.Text = global::Resources.ResourceStrings.GetString(531);
                return;
            }
            this.Text = this.BindableItemList.ToString();

            foreach (object eachItem in this.ItemsSource)
            {
                BindableItem relatedBindeableItem = null;
                // Reference equality holds when the caller passed a BindableItemList as
                // ItemsSource, because ItemSourcePropertyChanged reuses that instance; each item
                // is then already a BindableItem.
                if (this.ItemsSource == this.BindableItemList)
                {
                    if ((eachItem as BindableItem).IsSelected)
                    {
                        relatedBindeableItem = eachItem as BindableItem;
                    }
                    else
                    {
                        relatedBindeableItem = null;
                    }
                }
                else
                {
                    // For plain items, the wrapper is found by Equals on its Item, so among equal
                    // items any selected wrapper counts as selected.
                    relatedBindeableItem = this.BindableItemList
                        .Where(item => item.Item.Equals(eachItem) && item.IsSelected == true).FirstOrDefault();
                }
                    

                if (relatedBindeableItem != null)
                {
                    // The Contains check keeps SelectedItems free of duplicates when SetItems runs
                    // repeatedly.
                    if (this.SelectedItems is IList && !((IList)this.SelectedItems).Contains(eachItem))
                    {
                        ((IList)this.SelectedItems).Add(eachItem);                        
                    }
                }
                else
                {
                    if (this.SelectedItems is IList && ((IList)this.SelectedItems).Contains(eachItem))
                    {
                        ((IList)this.SelectedItems).Remove(eachItem);
                    }
                }
            }
        }

        /// <summary>
        /// Ties a Reset notification on the wrapper list back to the owning control's SetItems.
        /// </summary>
        private class CollectionChangedForObjectHandler
        {
            ComboWithCheckboxes source;

            internal CollectionChangedForObjectHandler(ComboWithCheckboxes combobox)
            {
                source = combobox;
            }

            internal void bindableItemList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // Only Reset is handled, as raised by BindableItemList.InvokeCollectionChanged;
                // adding or removing entries does not refresh Text or SelectedItems.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    source.SetItems();
                }
            }
        }
        /// <summary>
        /// Builds the wrapper list for a new ItemsSource and hooks Reset notifications before
        /// storing it in BindableItemList.
        /// </summary>
        private static void ItemSourcePropertyChanged(DependencyObject src, DependencyPropertyChangedEventArgs e)
        {
            // This is a reference comparison, so assigning the same collection again does nothing.
            if (e.NewValue == e.OldValue)
            {
                return;
            }

            var cwc = (ComboWithCheckboxes)src;
            if (cwc == null)
            {
                return;
            }
            BindableItemList bindableItemArray = null;
            if (e.NewValue is BindableItemList)
            {
                bindableItemArray = e.NewValue as BindableItemList;

                // A list built with the parameterless or IEnumerable constructor has a null
                // DisplaySep, so it takes the control's separator.
                if (bindableItemArray.DisplaySep == null)
                {
                    bindableItemArray.DisplaySep = cwc.DisplaySeparator;
                }
            }
            else
            {
                // Each plain item gets a new wrapper with IsSelected false, so previous check
                // states are not carried over from an earlier ItemsSource.
                bindableItemArray = new BindableItemList(cwc.DisplaySeparator);
                foreach (var eachItem in (IEnumerable)e.NewValue)
                {
                    var bi = new BindableItem { Item = eachItem };
                    // The title is read by reflection from a public property named by
                    // DisplayMemberPath. For example, path "Name" on an item whose Name is "Blue"
                    // gives the title "Blue".
                    if (!string.IsNullOrEmpty(cwc.DisplayMemberPath) && eachItem.GetType().GetProperty(cwc.DisplayMemberPath) != null)
                    {
                        bi.Title = eachItem.GetType().GetProperty(cwc.DisplayMemberPath).GetValue(eachItem, null).ToString();
                    }
                    else
                    {
                        bi.Title = "no path...";
                    }
                    bindableItemArray.Add(bi);
                }
            }

            // Adding a method so the source updates the send source when the collection changes
            var handlers = new CollectionChangedForObjectHandler(cwc);
            // A new handler object is attached on each ItemsSource change and holds a reference
            // back to this control.
            bindableItemArray.CollectionChanged += handlers.bindableItemList_CollectionChanged;

            cwc.SetValue(BindableItemListProperty, bindableItemArray);
        }

        /// <summary>
        /// Handling the click keeps it from bubbling further; the toggle itself is not changed
        /// here.
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Wraps one source item with a display title and a check state, raising PropertyChanged so
    /// bound check boxes and labels update.
    /// </summary>
    public class BindableItem : System.ComponentModel.INotifyPropertyChanged
    {
        private string title;
        private bool isSelected;
        private object item;

        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                this.NotifyPropertyChanged("Title");
            }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            // The notification is raised even when the value does not change.
            set
            {
                this.isSelected = value;
                this.NotifyPropertyChanged("IsSelected");
            }
        }

        public object Item
        {
            get { return this.item; }
            set
            {
                this.item = value;
                this.NotifyPropertyChanged("Item");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }

    /// <summary>
    /// Observable list of wrappers whose ToString gives the joined titles of the selected entries.
    /// </summary>
    public class BindableItemList : ObservableCollection<BindableItem>
    {
        private string displaySep;

        public string DisplaySep
        {
            get { return this.displaySep; }
            set
            {
                this.displaySep = value;
            }
        }

        /// <summary>
        /// Raises a Reset notification, which the control's handler answers by calling SetItems;
        /// this is how code-side IsSelected changes reach Text and SelectedItems.
        /// </summary>
        public void InvokeCollectionChanged()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public BindableItemList() : base()
        {
        }

        public BindableItemList(IEnumerable<BindableItem> initialList)
            : base(initialList)
        { 
        }

        public BindableItemList(string DisplaySeparator)
            : base()
        {
            this.DisplaySep = DisplaySeparator;
        }

        /// <summary>
        /// Each selected title is followed by DisplaySep and a space. TrimEnd then strips any
        /// trailing characters found in that set. With titles "A" and "B" and ", ", the built text
        /// "A,  B,  " becomes "A,  B". A last title that ends in a comma or space loses those
        /// characters as well.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var b in this.Items.Where(item => item.IsSelected))
            {
                sb.Append(b.Title);
                sb.Append(DisplaySep);
                sb.Append(" ");
            }
            return sb.ToString().TrimEnd((DisplaySep + " ").ToCharArray());

        }

    }
}
