/*
 * Draws one filled rectangle over its whole render size, but only while IsActive is true. Both
 * properties are registered with AffectsRender, so changing either one redraws the bar. Height
 * defaults to 3 unless it is set.
 */
using System.Windows;
using System.Windows.Media;

namespace Fentedor.Revit.Windows.Controls
{
    /// <summary>
    /// A bar drawn under a mode button while <see cref="IsActive"/> is true. The bar uses the
    /// FentedorPurpleBrush resource when it can be found.
    /// </summary>
    public class Underline : FrameworkElement
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive),
                                        typeof(bool),
                                        typeof(Underline),
                                        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill",
                                        typeof(Brush),
                                        typeof(Underline),
                                        new FrameworkPropertyMetadata(Brushes.Purple, FrameworkPropertyMetadataOptions.AffectsRender));

        static Underline()
        {
            // Overriding the inherited Height metadata gives each Underline a default height of 3
            // without a style or an explicit value.
            HeightProperty.OverrideMetadata(typeof(Underline), new FrameworkPropertyMetadata(3.0));
        }

        public Underline()
        {
            // A resource reference keeps following the resource if it is replaced later; until the
            // key resolves, Fill keeps its registered Purple default.
            SetResourceReference(FillProperty, "FentedorPurpleBrush");
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
                drawingContext.DrawRectangle((Brush)GetValue(FillProperty), null, new Rect(RenderSize));
        }
    }
}
