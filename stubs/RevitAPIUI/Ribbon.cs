// Stand-in for the Revit API (RevitAPIUI.dll): ribbon panels, push buttons and contextual help,
// written from the add-in's App and RibbonPanelExtensions. Nothing is drawn; items are recorded.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Records ribbon items without drawing them: RibbonPanel.AddItem turns a PushButtonData into a
    /// PushButton, copying its name, text, tooltip, contextual help and class names at that moment,
    /// so later changes to the data object do not reach the button. Panel and item names must be
    /// non-empty and unique within their panel.
    /// </summary>
    public enum ContextualHelpType
    {
        None,
        Url,
        ChmFile,
        ContextId,
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            this.HelpType = helpType;
            this.HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }

        public string HelpPath { get; }
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(string name)
        {
            this.Name = name;
            this.Title = name;
        }

        public string Name { get; }

        public string Title { get; set; }

        /// <summary>
        /// PushButtonData gives a PushButton. Throws ArgumentException for a name already in the panel.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            // Revit's AddItem also accepts other item data, such as pulldown and split buttons;
            // this stub throws NotSupportedException for anything but PushButtonData.
            if (!(itemData is PushButtonData data))
            {
                throw new NotSupportedException("Only push buttons are modelled.");
            }

            if (string.IsNullOrEmpty(data.Name) || this.items.Exists(x => x.Name == data.Name))
            {
                throw new ArgumentException("The item name is empty or already used in this panel.", nameof(itemData));
            }

            var button = new PushButton(data);
            this.items.Add(button);
            return button;
        }

        public IList<RibbonItem> GetItems() => new List<RibbonItem>(this.items);
    }

    public abstract class RibbonItemData
    {
        private ContextualHelp contextualHelp;

        internal RibbonItemData(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public string Text { get; set; }

        public string ToolTip { get; set; }

        public void SetContextualHelp(ContextualHelp contextualHelp) => this.contextualHelp = contextualHelp;

        public ContextualHelp GetContextualHelp() => this.contextualHelp;
    }

    public abstract class ButtonData : RibbonItemData
    {
        internal ButtonData(string name, string text)
            : base(name)
        {
            this.Text = text;
        }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
            : base(name, text)
        {
            this.AssemblyName = assemblyName;
            this.ClassName = className;
        }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }

        public string AvailabilityClassName { get; set; }
    }

    public abstract class RibbonItem
    {
        private readonly ContextualHelp contextualHelp;

        internal RibbonItem(RibbonItemData data)
        {
            this.Name = data.Name;
            this.ItemText = data.Text;
            this.ToolTip = data.ToolTip;
            this.contextualHelp = data.GetContextualHelp();
        }

        public string Name { get; }

        public string ItemText { get; set; }

        public string ToolTip { get; set; }

        public ContextualHelp GetContextualHelp() => this.contextualHelp;
    }

    /// <summary>
    /// Images are typed object so no WPF is needed; the add-in assigns ImageSource values.
    /// </summary>
    public abstract class RibbonButton : RibbonItem
    {
        internal RibbonButton(RibbonItemData data)
            : base(data)
        {
        }

        public object Image { get; set; }

        public object LargeImage { get; set; }

        public object ToolTipImage { get; set; }
    }

    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data)
            : base(data)
        {
            this.AssemblyName = data.AssemblyName;
            this.ClassName = data.ClassName;
            this.AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; }

        public string ClassName { get; }

        public string AvailabilityClassName { get; set; }
    }
}
