// Stand-in for Crownwood.DotNetMagic's popup menu: its commands are shown as a Windows Forms
// context menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
    /// <summary>
    /// One command of a popup menu; the text "-" makes a separator. Update is raised just before
    /// the menu shows, so a handler can set Enabled.
    /// </summary>
    public class MenuCommand
    {
        private readonly EventHandler click;

        public MenuCommand(string text) : this(text, null)
        {
        }

        public MenuCommand(string text, EventHandler click)
        {
            this.Text = text;
            this.click = click;
            this.Enabled = true;
        }

        public event EventHandler Update;

        public string Text
        {
            get;
            private set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        internal ToolStripItem CreateItem()
        {
            if (Update != null)
                Update(this, EventArgs.Empty);

            if (Text == "-")
                return new ToolStripSeparator();

            ToolStripMenuItem item = new ToolStripMenuItem(Text, null, click);
            item.Enabled = Enabled;
            return item;
        }
    }

    public class PopupMenu
    {
        private readonly List<MenuCommand> menuCommands = new List<MenuCommand>();
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public List<MenuCommand> MenuCommands
        {
            get
            {
                return menuCommands;
            }
        }

        /// <summary>
        /// Shows the menu at a point on the screen; it closes when a command is clicked or the
        /// user clicks elsewhere.
        /// </summary>
        public void TrackPopup(Point screenPos)
        {
            strip.Items.Clear();
            foreach (MenuCommand command in menuCommands)
                strip.Items.Add(command.CreateItem());

            strip.Show(screenPos);
        }
    }
}
