/*
 * A WPF control that shows one ColorData as its name in a text block and its color blended into a
 * folder preview. Setting AssociatedColorData drives both: the text through a binding made in the
 * constructor, and the preview through the property-changed callback. The apply and delete buttons
 * only raise ApplyInvoked and RemoveInvoked with the control itself, leaving the action to the
 * owner.
 */
namespace FolderColorPicker.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public sealed partial class ColorViewControl
    {
        public event Action<ColorViewControl> RemoveInvoked;

        private void RaiseRemoveInvoked()
        {
            // The delegate is copied first, so a handler removed between the check and the call
            // cannot leave it null.
            var handler = this.RemoveInvoked;
            if (handler == null)
                return;

            handler(this);
        }

        public event Action<ColorViewControl> ApplyInvoked;

        private void RaiseApplyInvoked()
        {
            var handler = this.ApplyInvoked;
            if (handler == null)
                return;

            handler(this);
        }

        public static readonly DependencyProperty AssociatedColorDataProperty = DependencyProperty.Register("AssociatedColorData", typeof(ColorData), typeof(ColorViewControl), new FrameworkPropertyMetadata(null, OnAssociatedColorDataChanged));

        public static readonly DependencyProperty OriginalFolderIconBitmapProperty = DependencyProperty.Register("OriginalFolderIconBitmap", typeof(System.Drawing.Bitmap), typeof(ColorViewControl), new FrameworkPropertyMetadata(null));        

        public ColorViewControl()
        {
            this.InitializeComponent();
            // The binding uses this control as its source, so the name text follows each
            // replacement of AssociatedColorData whatever the DataContext is.
            this.TextColorName.SetBinding(TextBlock.TextProperty, new Binding("AssociatedColorData.Name") { Source = this });
        }

        public ColorData AssociatedColorData
        {
            get { return (ColorData)this.GetValue(AssociatedColorDataProperty); }
            set { this.SetValue(AssociatedColorDataProperty, value); }
        }

        public static void OnAssociatedColorDataChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ColorViewControl viewControl = sender as ColorViewControl;
            if (viewControl == null)
                return; 

            ColorData newValue = (ColorData)e.NewValue;
            ColorData oldValue = (ColorData)e.OldValue;
            viewControl.OnAssociatedColorDataChanged(newValue, oldValue);
        }

        private void OnAssociatedColorDataChanged(ColorData newValue, ColorData oldValue)
        {
            // A null value shows as transparent, so clearing the property removes the tint instead
            // of keeping the last color.
            this.FolderPreview.BlendColor = (newValue == null) ? System.Drawing.Color.Transparent : newValue.AssignedColor;
        }

        public System.Drawing.Bitmap OriginalFolderIconBitmap
        {
            get { return (System.Drawing.Bitmap)this.GetValue(OriginalFolderIconBitmapProperty); }
            set { this.SetValue(OriginalFolderIconBitmapProperty, value); }
        }

        private void FolderApply_OnClick(object sender, RoutedEventArgs e)
        {
            this.RaiseApplyInvoked();
        }

        private void FolderDelete_OnClick(object sender, RoutedEventArgs e)
        {
            this.RaiseRemoveInvoked();
        }
    }
}
