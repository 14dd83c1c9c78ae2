// Stands in for DevExpress (the real DevExpress is not available here): DevExpress.Xpf.Bars, menu items
// shown through a WPF ContextMenu.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
    }

    public class BarButtonItem : FrameworkContentElement
    {
        public object Content { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal MenuItem CreateMenuItem()
        {
            var menuItem = new MenuItem { Header = Content };
            menuItem.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs());
            return menuItem;
        }
    }

    public class PopupMenu : FrameworkContentElement
    {
        public Collection<BarButtonItem> Items { get; } = new Collection<BarButtonItem>();
    }

    public static class BarManager
    {
        /// <summary>Shows the PopupMenu's items as the element's ContextMenu.</summary>
        public static readonly DependencyProperty DXContextMenuProperty =
            DependencyProperty.RegisterAttached("DXContextMenu", typeof(PopupMenu), typeof(BarManager),
                new PropertyMetadata(null, (d, e) => ((FrameworkElement)d).ContextMenu =
                    e.NewValue == null ? null : CreateContextMenu(((PopupMenu)e.NewValue).Items)));

        public static PopupMenu GetDXContextMenu(FrameworkElement element) => (PopupMenu)element.GetValue(DXContextMenuProperty);

        public static void SetDXContextMenu(FrameworkElement element, PopupMenu value) => element.SetValue(DXContextMenuProperty, value);

        internal static ContextMenu CreateContextMenu(IEnumerable<BarButtonItem> items)
        {
            var menu = new ContextMenu();
            // XAML builds FrameworkContentElements top-down: DXContextMenu is set while the PopupMenu's
            // Items are still empty, so the items are read as the menu opens.
            menu.Opened += (s, e) =>
            {
                menu.Items.Clear();
                foreach (BarButtonItem item in items)
                    menu.Items.Add(item.CreateMenuItem());
            };
            return menu;
        }
    }
}
