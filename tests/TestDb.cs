using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdamOPC.Tests
{
    /// <summary>
    /// A copy of the shipped blank database, opened as the program opens it.
    /// </summary>
    public static class TestDb
    {
        public static string Blank { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewDatabase.mdb"); } }

        public static string NewFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "adamopc-" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Blank, path);
            return path;
        }

        public static CompMDB Open()
        {
            CompMDB db = new CompMDB();
            Assert.True(db.SetConnection(NewFile(), UtInfo.DataBaseGUID, UtInfo.ServerGUID, UtInfo.DatabasePassword));
            return db;
        }

        public static CompMDB Reopen(CompMDB db)
        {
            CompMDB again = new CompMDB();
            Assert.True(again.SetConnection(db.PathDatabase, UtInfo.DataBaseGUID, UtInfo.ServerGUID, UtInfo.DatabasePassword));
            return again;
        }

        /// <summary>
        /// A private field of a form, such as one of its controls.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a private handler or method of a form, as its control's event would.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// A main-window stand-in: the tree with its roots as FormMain.RefreshTreeView builds them,
        /// and a panel where an editor is embedded as SetOnActiveArea embeds it.
        /// </summary>
        public class Host : Form
        {
            public TreeView Tree = new TreeView();
            public Panel Panel = new Panel();
            public ToolStripStatusLabel Status = new ToolStripStatusLabel();

            public Host()
            {
                Controls.Add(Tree);
                Controls.Add(Panel);
                Panel.Dock = DockStyle.Right;
                Panel.Width = 600;
                TreeNode n = Tree.Nodes.Add("Address Space");
                n.Tag = 1; n.ImageIndex = n.SelectedImageIndex = 2;
                string[] roots = { "Conversions", "Device Parameters", "Simulation Signals", "Alarm Definitions", "Templates" };
                int[] images = { 10, 31, 12, 34, 14 };
                for (int i = 0; i < roots.Length; i++)
                {
                    n = Tree.Nodes.Add(roots[i]);
                    n.ImageIndex = n.SelectedImageIndex = images[i];
                }
                Show();
            }

            /// <summary>
            /// Adds a bold placeholder under parent and selects it, as FormMain.NewObject does.
            /// </summary>
            public TreeNode Placeholder(TreeNode parent, string name, int image)
            {
                TreeNode n = parent.Nodes.Add(name);
                n.NodeFont = new System.Drawing.Font(Tree.Font, System.Drawing.FontStyle.Bold);
                n.ImageIndex = n.SelectedImageIndex = image;
                Tree.SelectedNode = n;
                return n;
            }

            public void Embed(Form frm)
            {
                Panel.Controls.Clear();
                frm.TopLevel = false;
                frm.Parent = Panel;
                frm.Dock = DockStyle.Fill;
                frm.Show();
            }
        }
    }
}
