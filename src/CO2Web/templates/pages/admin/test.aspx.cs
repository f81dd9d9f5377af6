/*
 * Admin page for editing a separate node tree, stored in data.json, through a TreeView. It shows
 * titles, renames the selected node and adds children under it. Each handler finds the selected
 * node by the TreeView value, which holds the node ID. It then changes _root and writes the whole
 * tree back. The TreeView is filled from the file only on the first request. Handlers therefore
 * update the tree and the file together to keep them matching.
 */
using CO2Web.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class Test : BaseAdminPage
    {
        /// <summary>
        /// Root read from data.json. It never appears in the TreeView, whose top level shows the
        /// root's children.
        /// </summary>
        Node _root;

        protected override void OnInit(EventArgs e)
        {
            tree.SelectedNodeChanged += new EventHandler(tree_SelectedNodeChanged);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnAddChild.Click += new EventHandler(btnAddChild_Click);
            
            base.OnInit(e);
        }

        private void btnAddChild_Click(object sender, EventArgs e)
        {
            // A child needs a selected tree node to go under; with none, nothing is added.
            if (tree.SelectedNode == null)
                return;
            Node currentNode = FindNodeWithID(_root, tree.SelectedNode.Value);

            // A fresh GUID gives the new node an ID that cannot clash with existing ones, and the
            // node starts with a fixed default title.
            Node newNode = new Node() { ID = Guid.NewGuid().ToString(), Title = "Ny nod" };
            currentNode.Nodes.Add(newNode);
            SaveNodes();

            TreeNode child = new TreeNode() { Text = newNode.Title, Value = newNode.ID };
            tree.SelectedNode.Expanded = true;
            tree.SelectedNode.ChildNodes.Add(child);
            // Selecting the new node in code does not raise SelectedNodeChanged, so the handler is
            // called directly to copy its title into txtTitle.
            child.Select();
            tree_SelectedNodeChanged(null, null);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no selected tree node there is no title to change.
            if (tree.SelectedNode == null)
                return;
            Node currentNode = FindNodeWithID(_root, tree.SelectedNode.Value);
            // If no node matches the ID, the title is left alone, but the tree is still saved.
            if(currentNode != null)
            {
                currentNode.Title = txtTitle.Text;
                tree.SelectedNode.Text = currentNode.Title;
            }
            SaveNodes();
        }

        private void tree_SelectedNodeChanged(object sender, EventArgs e)
        {
            Node currentNode = FindNodeWithID(_root, tree.SelectedNode.Value);
            if(currentNode != null)
            {
                txtTitle.Text = currentNode.Title;
            }
        }

        /// <summary>
        /// The file is reread on every request, including postbacks, so _root is always set before
        /// the event handlers run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadNodes();
        }

        private void SaveNodes()
        {
            JavaScriptSerializer s = new JavaScriptSerializer();
            string path = Server.MapPath("~/App_Data/") + "data.json";
            var json = s.Serialize(_root);
            System.IO.File.WriteAllText(path, json);
        }

        private void LoadNodes()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string path = Server.MapPath("~/App_Data/") + "data.json";
            string json = System.IO.File.ReadAllText(path);
            _root = serializer.Deserialize<Node>(json);

            // On postbacks the TreeView restores its nodes from view state, so rebuilding them
            // here would add them a second time.
            if (!IsPostBack)
            {
                ParseNodes(_root.Nodes, tree.Nodes);
            }
        }

        /// <summary>
        /// Depth-first search of parent's descendants, not parent itself. Returns the first match,
        /// or null when the ID is absent.
        /// </summary>
        private Node FindNodeWithID(Node parent, string id)
        {
            foreach(Node node in parent.Nodes)
            {
                if (node.ID == id)
                    return node;
                var n = FindNodeWithID(node, id);
                if (n != null)
                    return n;
            }
            return null;
        }

        /// <summary>
        /// Mirrors the node list into collapsed TreeNodes recursively. Value carries the ID that
        /// FindNodeWithID later looks up.
        /// </summary>
        private void ParseNodes(List<Node> nodes, TreeNodeCollection treeNodes)
        {
            foreach(Node node in nodes)
            {
                TreeNode treeNode = new TreeNode() { Text = node.Title, Value = node.ID, Expanded = false };
                treeNodes.Add(treeNode);
                ParseNodes(node.Nodes, treeNode.ChildNodes);
            }
        }        
    }
}
