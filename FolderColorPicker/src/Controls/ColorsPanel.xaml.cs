/*
 * A WPF panel that keeps one ColorViewControl in wpColors for each ColorData in the bound
 * ColorCollection. Assigning AssociatedColorsCollection rebuilds the children and subscribes to
 * the collection's change events, which then add or drop controls as items come and go. Child
 * requests are forwarded: apply raises ColorizingInvoked with the item's color, while remove
 * deletes the item from the collection and then raises ColorRemoved. Every child binds its icon
 * bitmap to the panel's own property, so one bitmap feeds all previews.
 */
namespace FolderColorPicker.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using FolderColorPicker.Common;

    public sealed partial class ColorsPanel
    {
        public static readonly DependencyProperty AssociatedColorsCollectionProperty = DependencyProperty.Register("AssociatedColorsCollection", typeof(ColorCollection), typeof(ColorsPanel), new FrameworkPropertyMetadata(null, OnAssociatedColorsCollectionChanged));

        public static readonly DependencyProperty OriginalFolderIconBitmapProperty = DependencyProperty.Register("OriginalFolderIconBitmap", typeof(System.Drawing.Bitmap), typeof(ColorsPanel), new UIPropertyMetadata(null));        

        public ColorsPanel()
        {
            this.InitializeComponent();
        }

        public ColorCollection AssociatedColorsCollection
        {
            get { return (ColorCollection)this.GetValue(AssociatedColorsCollectionProperty); }
            set { this.SetValue(AssociatedColorsCollectionProperty, value); }
        }

        public static void OnAssociatedColorsCollectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ColorsPanel colorPanel = sender as ColorsPanel;
            if (colorPanel == null)
                return; 

            ColorCollection newValue = (ColorCollection)e.NewValue;
            ColorCollection oldValue = (ColorCollection)e.OldValue;
            colorPanel.OnAssociatedColorsCollectionChanged(newValue, oldValue);
        }

        private void OnAssociatedColorsCollectionChanged(ColorCollection newValue, ColorCollection oldValue)
        {
            // The old collection's handler is detached before the children are cleared, so later
            // changes to it no longer touch this panel; children are cleared only when an old
            // collection existed.
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= ColorsCollection_CollectionChanged;
                this.wpColors.Children.Clear();
            }

            if (newValue != null)
            {
                // Controls for the current items are built first and the handler is attached
                // after, so each item gets one control here.
                foreach (ColorData colorItem in newValue)
                {
                    this.wpColors.Children.Add(this.CreateChildControl(colorItem));
                }

                newValue.CollectionChanged += ColorsCollection_CollectionChanged;
            }
        }

        public System.Drawing.Bitmap OriginalFolderIconBitmap
        {
            get { return (System.Drawing.Bitmap)this.GetValue(OriginalFolderIconBitmapProperty); }
            set { this.SetValue(OriginalFolderIconBitmapProperty, value); }
        }

        public event Action<System.Drawing.Color> ColorizingInvoked;

        private void RaiseColorizingInvoked(System.Drawing.Color color)
        {
            var handler = this.ColorizingInvoked;
            if (handler == null)
                return;

            handler(color);
        }

        public event Action<ColorViewControl> ColorRemoved;

        private void RaiseColorRemoved(ColorViewControl control)
        {
            var handler = this.ColorRemoved;
            if (handler == null)
                return;

            handler(control);
        }

        private void ColorsCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // Each added item gets a new control appended at the end, whatever its index
                    // in the collection.
                    foreach (ColorData addedColorData in e.NewItems)
                    {
                        this.wpColors.Children.Add(this.CreateChildControl(addedColorData));
                    }

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                {
                    foreach (ColorData removedColorData in e.OldItems)
                    {
                        // Walks backwards so RemoveAt does not shift controls not yet checked.
                        // Every control whose data matches by == is removed, so an item present
                        // twice loses both controls. The binding and handlers are detached before
                        // removal.
                        for (int i = this.wpColors.Children.Count - 1; i >= 0; i--)
                        {
                            ColorViewControl viewControl = this.wpColors.Children[i] as ColorViewControl;
                            if (viewControl != null && viewControl.AssociatedColorData == removedColorData)
                            {
                                BindingOperations.ClearBinding(viewControl, ColorViewControl.OriginalFolderIconBitmapProperty);
                                viewControl.RemoveInvoked -= this.OnRemoveInvoked;
                                viewControl.ApplyInvoked -= this.OnApplyInvoked;
                                this.wpColors.Children.RemoveAt(i);
                            }
                        }
                    }
                }

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // On Reset every ColorViewControl child is removed, walking from the end, and
                    // none are rebuilt from the collection here.
                    for (int i = this.wpColors.Children.Count - 1; i >= 0; i--)
                    {
                        ColorViewControl viewControl = this.wpColors.Children[i] as ColorViewControl;
                        if (viewControl != null)
                        {
                            BindingOperations.ClearBinding(viewControl, ColorViewControl.OriginalFolderIconBitmapProperty);
                            viewControl.RemoveInvoked -= this.OnRemoveInvoked;
                            this.wpColors.Children.RemoveAt(i);
                        }
                    }

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    break;
                default:
                    break;
            }
        }

        private ColorViewControl CreateChildControl(ColorData colorItem)
        {
            ColorViewControl viewControl = new ColorViewControl()
                                            {
                                                AssociatedColorData = colorItem
                                            };

            viewControl.RemoveInvoked += OnRemoveInvoked;
            viewControl.ApplyInvoked += OnApplyInvoked;

            // A binding to the panel, rather than a copied value, lets a later change to the
            // panel's bitmap reach every child.
            viewControl.SetBinding(ColorViewControl.OriginalFolderIconBitmapProperty, new Binding("OriginalFolderIconBitmap") { Source = this });
            return viewControl;
        }

        private void OnApplyInvoked(ColorViewControl obj)
        {
            // Requires the child's AssociatedColorData to be non-null.
            RaiseColorizingInvoked(obj.AssociatedColorData.AssignedColor);
        }

        private void OnRemoveInvoked(ColorViewControl obj)
        {
            // Requires a non-null collection. When it reports the removal, the Remove case above
            // takes the control out of wpColors before ColorRemoved is raised.
            this.AssociatedColorsCollection.Remove(obj.AssociatedColorData);
            RaiseColorRemoved(obj);
        }
    }
}
