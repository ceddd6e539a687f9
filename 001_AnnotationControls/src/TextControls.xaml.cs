/*
 * A text-annotation control that switches in and out of an edit mode. A double click turns edit
 * mode on. It turns off when keyboard focus has left both the edit box and the floating popup.
 * Text, font family, font size, colour and background are dependency properties for binding. Font
 * family and size changes raise their own event with old and new values, then the data-less
 * TextSizeChanged. Edits typed into the box also raise TextSizeChanged, so a single subscriber can
 * re-measure the annotation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Controls = System.Windows.Controls;

namespace AnnotationControls
{
    /// <summary>
    /// Interaction logic for TextControls.xaml
    /// </summary>
    public partial class TextControls
    {
        public static readonly DependencyProperty TextBackgroundProperty = DependencyProperty.Register("TextBackground", typeof(Brush), typeof(TextControls), new PropertyMetadata());

        public Brush TextBackground
        {
            get { return (Brush)GetValue(TextBackgroundProperty); }
            set { SetValue(TextBackgroundProperty, value); }
        }

        /// <summary>
        /// This carries no data, so handlers must read the current text and font values themselves.
        /// </summary>
        public event EventHandler TextSizeChanged;

        public static readonly DependencyProperty IsEditModeProperty = DependencyProperty.Register("IsEditMode",
            typeof(bool),
            typeof(TextControls),
            new PropertyMetadata(false, IsEditModePropertyChanged));

        /// <summary>
        /// The callback must be static to fit the property metadata, so it casts sender to reach
        /// the instance event. WPF only calls it when the value actually changes, so setting true
        /// twice raises the event once.
        /// </summary>
        public static void IsEditModePropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as TextControls)?.IsEditModeChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler IsEditModeChanged;

        public bool IsEditMode
        {
            get
            {
                return (bool)GetValue(IsEditModeProperty);
            }
            set
            {
                SetValue(IsEditModeProperty, value);
            }
        }

        /// <summary>
        /// The default is an empty string rather than null, so consumers can measure Text without a
        /// null check.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
            typeof(string),
            typeof(TextControls),
            new PropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }


        /// <summary>
        /// No default value is given, so the font family starts as null until it is set.
        /// </summary>
        public static readonly DependencyProperty TextFontFamilyProperty = DependencyProperty.Register("TextFontFamily",
            typeof(FontFamily),
            typeof(TextControls),
            new PropertyMetadata(TextFontFamilyPropertyChanged));

        /// <summary>
        /// The specific event is raised before TextSizeChanged, so its subscribers always see a
        /// change first.
        /// </summary>
        public static void TextFontFamilyPropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as TextControls)?.TextFontFamilyChanged?.Invoke(sender, args);

            (sender as TextControls)?.TextSizeChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event DependencyPropertyChangedEventHandler TextFontFamilyChanged;

        /// <summary>
        /// A new array and new FontFamily objects are built on every read. These are suggested
        /// choices only; TextFontFamily accepts any family.
        /// </summary>
        public static IEnumerable<FontFamily> FontFamilies => new FontFamily[]
        {
                new FontFamily("Arial"),
                new FontFamily("Arial Black"),
                new FontFamily("Comic Sans MS"),
                new FontFamily("Courier New"),
                new FontFamily("Georgia"),
                new FontFamily("Times New Roman"),
                new FontFamily("Verdana")
        };

        public FontFamily TextFontFamily
        {
            get
            {
                return (FontFamily)GetValue(TextFontFamilyProperty);
            }
            set
            {
                SetValue(TextFontFamilyProperty, value);
            }
        }


        /// <summary>
        /// No default is given, so the size starts at 0.0 until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty TextFontSizeProperty = DependencyProperty.Register("TextFontSize",
            typeof(double),
            typeof(TextControls),
            new PropertyMetadata(TextFontSizePropertyChanged));

        public static void TextFontSizePropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as TextControls)?.TextFontSizeChanged?.Invoke(sender, args);

            (sender as TextControls)?.TextSizeChanged?.Invoke(sender, EventArgs.Empty);
        }

        public event DependencyPropertyChangedEventHandler TextFontSizeChanged;

        /// <summary>
        /// There are sixteen preset sizes from 6 to 72. TextFontSize is not limited to these
        /// values.
        /// </summary>
        public static IEnumerable<double> FontSizes =>
            new double[]
                {
                    6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 21, 24, 36, 48, 60, 72
                };

        public double TextFontSize
        {
            get
            {
                return (double)GetValue(TextFontSizeProperty);
            }
            set
            {
                SetValue(TextFontSizeProperty, value);
            }
        }

        public static readonly DependencyProperty TextColorProperty = DependencyProperty.Register("TextColor",
            typeof(Color),
            typeof(TextControls),
            new PropertyMetadata(TextColorPropertyChanged));

        /// <summary>
        /// Unlike font family and size, a colour change does not raise TextSizeChanged.
        /// </summary>
        public static void TextColorPropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as TextControls)?.TextColorChanged?.Invoke(sender, args);
        }

        public event DependencyPropertyChangedEventHandler TextColorChanged;

        public Color TextColor
        {
            get
            {
                return (Color)GetValue(TextColorProperty);
            }
            set
            {
                SetValue(TextColorProperty, value);
            }
        }


        public TextControls()
        {
            InitializeComponent();

            // Marks clicks on the popup as handled, so handlers further along the event route do
            // not react to them.
            EditingFloaty.MouseLeftButtonDown += EditingFloaty_MouseLeftButtonDown;
            // The popup and the text box share one lost-focus handler, so moving focus from one to
            // the other is judged the same way either way.
            EditingFloaty.LostFocus += Element_LostFocus;
            TextBox.LostFocus += Element_LostFocus;

            // TextChanged fires on every edit, so TextSizeChanged can fire once per keystroke.
            this.TextBox.TextChanged += TextBox_TextChanged;

            this.MouseDoubleClick += TextControls_MouseDoubleClick;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.TextSizeChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// A double click anywhere on the control enters edit mode. Nothing here leaves edit mode
        /// except losing focus or an outside setter.
        /// </summary>
        private void TextControls_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.IsEditMode = true;
        }

        private void Element_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // This checks focus within both elements, not just the sender. For example, tabbing
            // from the text box to a font list in the popup keeps edit mode on, while clicking
            // elsewhere turns it off.
            if (!EditingFloaty.IsKeyboardFocusWithin && !TextBox.IsKeyboardFocusWithin)
            {
                IsEditMode = false;
            }
        }

        private void EditingFloaty_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Exposes EditingFloaty under a public name.
        /// </summary>
        public Controls.Primitives.Popup EditingPopup
        {
            get
            {
                return EditingFloaty;
            }
        }

        /// <summary>
        /// Exposes EditBox under a public name. Note that this property hides the inherited TextBox
        /// type name inside this class.
        /// </summary>
        public Controls.TextBox TextBox
        {
            get
            {
                return EditBox;
            }
        }
    }
}
