// Stand-in for the CAD host's API: ribbon panels and push buttons that keep what is set on them,
// and contextual help.
using System.Collections.Generic;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public class RibbonPanel(string name)
    {
        private readonly List<RibbonItem> _items = [];

        public string Name { get; } = name;

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            var item = new PushButton((PushButtonData)itemData);
            _items.Add(item);
            return item;
        }

        public IReadOnlyList<RibbonItem> GetItems() => _items;
    }

    public abstract class RibbonItemData(string name, string text)
    {
        public string Name { get; } = name;

        public string Text { get; } = text;
    }

    /// <summary>
    /// A button that runs the command class className from the assembly at assemblyName.
    /// </summary>
    public class PushButtonData(string name, string text, string assemblyName, string className)
        : RibbonItemData(name, text)
    {
        public string AssemblyName { get; } = assemblyName;

        public string ClassName { get; } = className;
    }

    public class RibbonItem(RibbonItemData data)
    {
        private ContextualHelp? _contextualHelp;

        public string Name { get; } = data.Name;

        public string ItemText { get; } = data.Text;

        public bool Enabled { get; set; } = true;

        public string ToolTip { get; set; } = "";

        public void SetContextualHelp(ContextualHelp contextualHelp) => _contextualHelp = contextualHelp;

        public ContextualHelp? GetContextualHelp() => _contextualHelp;
    }

    public class PushButton(PushButtonData data) : RibbonItem(data)
    {
        public ImageSource? Image { get; set; }

        public ImageSource? LargeImage { get; set; }
    }

    public enum ContextualHelpType
    {
        ContextId
    }

    public class ContextualHelp(ContextualHelpType helpType, string helpPath)
    {
        /// <summary>
        /// The help that the host was last asked to show.
        /// </summary>
        public static ContextualHelp? LastLaunched { get; private set; }

        public ContextualHelpType HelpType { get; } = helpType;

        public string HelpPath { get; } = helpPath;

        public void Launch() => LastLaunched = this;
    }
}
