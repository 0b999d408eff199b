// Stand-in for the TaskDialogInterop library: a task dialog shown as a plain WPF window built in code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace TaskDialogInterop
{
    public enum VistaTaskDialogIcon
    {
        None,
        Information,
        Warning,
        Error,
        Shield,
    }

    /// <summary>
    /// Flags, so any set of common buttons can be offered; listed in display order.
    /// </summary>
    [Flags]
    public enum VistaTaskDialogCommonButtons
    {
        None = 0,
        OK = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Retry = 16,
        Close = 32,
    }

    public enum TaskDialogSimpleResult
    {
        None,
        Ok,
        Yes,
        No,
        Cancel,
        Retry,
        Close,
        Command,
    }

    public class TaskDialogOptions
    {
        public IntPtr OwnerHandle { get; set; }
        public string Title { get; set; }
        public VistaTaskDialogIcon MainIcon { get; set; }
        public string MainInstruction { get; set; }
        public string Content { get; set; }
        public string ExpandedInfo { get; set; }

        /// <summary>
        /// Command link texts; a line break separates a link's text from its note.
        /// </summary>
        public string[] CommandButtons { get; set; }
        public int? DefaultCommandButtonIndex { get; set; }
        public VistaTaskDialogCommonButtons CommonButtons { get; set; }
        public VistaTaskDialogCommonButtons DefaultCommonButton { get; set; }
    }

    public class TaskDialogResult
    {
        public TaskDialogSimpleResult Result { get; set; }
    }

    public static class TaskDialog
    {
        /// <summary>
        /// Shows the dialog modally and returns the button chosen; closing the window counts as Cancel.
        /// </summary>
        public static TaskDialogResult Show(TaskDialogOptions options)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            TaskDialogResult result = new TaskDialogResult { Result = TaskDialogSimpleResult.Cancel };
            // Always a WPF window built in code, whereas the library shows the native Windows task
            // dialog where the system provides one and only otherwise emulates it.
            Window window = new Window { Title = options.Title ?? string.Empty, Width = 460, SizeToContent = SizeToContent.Height, ResizeMode = ResizeMode.NoResize, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            StackPanel texts = new StackPanel { Margin = new Thickness(12) };
            AddText(texts, options.MainInstruction, 15, FontWeights.SemiBold);
            AddText(texts, options.Content, 12, FontWeights.Normal);
            if (!string.IsNullOrEmpty(options.ExpandedInfo))
                texts.Children.Add(new Expander { Header = "Details", Margin = new Thickness(0, 6, 0, 0), Content = new TextBox { Text = options.ExpandedInfo, IsReadOnly = true, TextWrapping = TextWrapping.Wrap, MaxHeight = 240, VerticalScrollBarVisibility = ScrollBarVisibility.Auto } });

            string[] links = options.CommandButtons ?? new string[0];
            for (int i = 0; i < links.Length; i++)
            {
                int index = i;
                string[] parts = links[i].Split(new[] { '\n' }, 2);
                StackPanel linkContent = new StackPanel();
                AddText(linkContent, parts[0], 13, FontWeights.SemiBold);
                AddText(linkContent, parts.Length > 1 ? parts[1] : null, 11, FontWeights.Normal);
                // A command link only sets the result to Command, and which link was clicked is
                // not kept; the library's result also gives the chosen link's index.
                texts.Children.Add(CreateButton(window, linkContent, HorizontalAlignment.Stretch, options.DefaultCommandButtonIndex == index, () => result.Result = TaskDialogSimpleResult.Command));
            }

            WrapPanel buttons = new WrapPanel { HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(12, 0, 12, 12) };
            foreach (VistaTaskDialogCommonButtons button in Enum.GetValues(typeof(VistaTaskDialogCommonButtons)))
            {
                if (button == VistaTaskDialogCommonButtons.None || !options.CommonButtons.HasFlag(button))
                    continue;

                TaskDialogSimpleResult simpleResult = (TaskDialogSimpleResult)Enum.Parse(typeof(TaskDialogSimpleResult), button == VistaTaskDialogCommonButtons.OK ? "Ok" : button.ToString());
                buttons.Children.Add(CreateButton(window, button.ToString(), HorizontalAlignment.Right, options.DefaultCommonButton == button, () => result.Result = simpleResult));
            }

            DockPanel root = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);

            Icon icon = GetIcon(options.MainIcon);
            if (icon != null)
            {
                System.Windows.Controls.Image image = new System.Windows.Controls.Image { Width = 32, Height = 32, VerticalAlignment = VerticalAlignment.Top, Margin = new Thickness(12, 12, 0, 0), Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()) };
                DockPanel.SetDock(image, Dock.Left);
                root.Children.Add(image);
            }

            root.Children.Add(texts);
            window.Content = root;
            if (options.OwnerHandle != IntPtr.Zero)
                new WindowInteropHelper(window).Owner = options.OwnerHandle;
            else
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            window.ShowDialog();
            return result;
        }

        private static void AddText(Panel panel, string text, double fontSize, FontWeight fontWeight)
        {
            if (!string.IsNullOrEmpty(text))
                panel.Children.Add(new TextBlock { Text = text, FontSize = fontSize, FontWeight = fontWeight, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 6) });
        }

        private static Button CreateButton(Window window, object content, HorizontalAlignment alignment, bool isDefault, Action onClick)
        {
            Button button = new Button { Content = content, IsDefault = isDefault, MinWidth = 75, Margin = new Thickness(4), Padding = new Thickness(8, 3, 8, 3), HorizontalAlignment = alignment, HorizontalContentAlignment = alignment == HorizontalAlignment.Stretch ? HorizontalAlignment.Left : HorizontalAlignment.Center };
            button.Click += (s, e) => { onClick(); window.Close(); };
            return button;
        }

        private static Icon GetIcon(VistaTaskDialogIcon icon)
        {
            switch (icon)
            {
                case VistaTaskDialogIcon.Information: return SystemIcons.Information;
                case VistaTaskDialogIcon.Warning: return SystemIcons.Warning;
                case VistaTaskDialogIcon.Error: return SystemIcons.Error;
                case VistaTaskDialogIcon.Shield: return SystemIcons.Shield;
                default: return null;
            }
        }
    }
}
