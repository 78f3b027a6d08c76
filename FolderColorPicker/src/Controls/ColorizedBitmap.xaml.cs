/*
 * Shows a tinted preview of a bitmap. Setting OriginalBitmap or BlendColor calls DrawPreview,
 * which works on a thread-pool thread. There it builds a tinted copy with BitmapEx.Colorize, or a
 * plain clone when the color's alpha is zero. It then copies the locked pixels into a WPF
 * BitmapSource on the UI thread and assigns that to FolderPreview. An AutoResetEvent makes the
 * queued jobs take turns replacing and reading the shared _bitmap field.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using FolderColorPicker.Common;
using Color = System.Drawing.Color;

namespace FolderColorPicker.Controls {
    public sealed partial class ColorizedBitmap {
        /// <summary>
        /// Latest preview result. Each job disposes the previous one before replacing it.
        /// </summary>
        private Bitmap _bitmap;
        /// <summary>
        /// Starts signaled so the first job runs at once. Each job waits on it and sets it again
        /// when done.
        /// </summary>
        private readonly AutoResetEvent _colorizingFinished = new AutoResetEvent(true);

        public ColorizedBitmap() {
            InitializeComponent();
        }

        #region Dependency properties

        public static readonly DependencyProperty OriginalBitmapProperty =
            DependencyProperty.Register("OriginalBitmap",
            typeof(Bitmap),
            typeof(ColorizedBitmap),
            new FrameworkPropertyMetadata(null,
                OnOriginalBitmapChanged,
                CoerceOriginalBitmap)
            );

        public Bitmap OriginalBitmap {
            get { return (Bitmap)GetValue(OriginalBitmapProperty); }
            set { SetValue(OriginalBitmapProperty, value); }
        }

        public static void OnOriginalBitmapChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var self = sender as ColorizedBitmap;
            if (self == null) return;

            var newValue = (Bitmap)e.NewValue;
            var oldValue = (Bitmap)e.OldValue;

            self.OnOriginalBitmapChanged(newValue, oldValue);
        }
        void OnOriginalBitmapChanged(Bitmap newValue, Bitmap oldValue) {
            DrawPreview(BlendColor, newValue);
        }

        /// <summary>
        /// Stores a clone rather than the caller's instance, so the control keeps its own copy. A
        /// null or non-Bitmap value becomes null.
        /// </summary>
        public static object CoerceOriginalBitmap(DependencyObject sender, object value) {
            var b = value as Bitmap;
            return b != null ? b.Clone() : null;
        }

        public Color BlendColor {
            get { return (Color)GetValue(BlendColorProperty); }
            set { SetValue(BlendColorProperty, value); }
        }

        /// <summary>
        /// The Transparent default has alpha zero, so the preview shows the original untinted until
        /// a color is set.
        /// </summary>
        public static readonly DependencyProperty BlendColorProperty =
            DependencyProperty.Register("BlendColor",
            typeof(Color),
            typeof(ColorizedBitmap),
            new FrameworkPropertyMetadata(Color.Transparent,
                OnBlendColorChanged)
            );

        public static void OnBlendColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            var self = sender as ColorizedBitmap;
            if (self == null) return;

            var newValue = (Color)e.NewValue;
            var oldValue = (Color)e.OldValue;

            self.OnBlendColorChanged(newValue, oldValue);
        }
        void OnBlendColorChanged(Color newValue, Color oldValue) {
            DrawPreview(newValue, OriginalBitmap);
        }

        #endregion

        void DrawPreview(Color color, Bitmap originalBitmap) {
            // A color change made before any bitmap is set draws nothing.
            if (originalBitmap == null) return;
            ThreadPool.QueueUserWorkItem(obj => {
            _colorizingFinished.WaitOne();

            if (_bitmap != null) _bitmap.Dispose();
            // Alpha zero means no tint, so the original is only cloned.
            if (color.A != 0) {
                _bitmap = BitmapEx.Colorize(originalBitmap, color);
            } else {
                _bitmap = (Bitmap)originalBitmap.Clone();
            }

            // Scan0 and Stride stay valid only while locked. UnlockBits therefore waits until the
            // synchronous Invoke has built the BitmapSource.
            var data = _bitmap.LockBits(
                new System.Drawing.Rectangle(0, 0, _bitmap.Width, _bitmap.Height),
                ImageLockMode.ReadOnly,
                _bitmap.PixelFormat);

            // Invoke blocks this worker until the UI thread has copied the pixels.
            Dispatcher.Invoke(DispatcherPriority.Normal, (Action) (() => {
                FolderPreview.Source = BitmapSource.Create(
                    data.Width,
                    data.Height,
                    _bitmap.HorizontalResolution,
                    _bitmap.VerticalResolution,
                    BitmapEx.ConvertPixelFormat(_bitmap.PixelFormat),
                    null,
                    data.Scan0,
                    data.Stride*data.Height,
                    data.Stride
                );
            }));

            // Unlock before signaling, so the next job never disposes a bitmap that is still
            // locked.
            _bitmap.UnlockBits(data);
            // Lets the next waiting job proceed.
            _colorizingFinished.Set();
            });
        }
    }
}
