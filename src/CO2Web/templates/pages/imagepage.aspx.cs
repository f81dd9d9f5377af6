/*
 * Gallery page that walks the product tree built from table.csv, using the id query value as a
 * node ID. It moves down through nodes that have exactly one child. It redirects to the result
 * page at a node with no children. Otherwise it shows that node's children in two repeaters, with
 * breadcrumb links back up the path. Without an id it shows the top-level nodes.
 */
using CO2Web.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages
{
    public partial class ImagePage : BasePage
    {
        public Node CurrentNode { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            AssignData();
        }

        private void AssignData()
        {
            List<Node> top = Node.LoadFromCSV();

            pcCrumb.Controls.Add(new HyperLink() { NavigateUrl = "imagepage.aspx", Text = Translate("Start page title", "Gallery") });
            // An id not in the tree finds no node, and the gallery shows the top level as without one.
            CurrentNode = string.IsNullOrEmpty(Request["id"]) ? null : FindNode(top, Request["id"]);
            if (CurrentNode != null)
            {
                // For example, if A's only child is A---B, which has children A---B---C1 and
                // A---B---C2, id=A shows C1 and C2 as if A---B had been chosen.
                if(CurrentNode.Nodes.Count == 1)
                {
                    while(CurrentNode.Nodes.Count == 1)
                    {
                        CurrentNode = CurrentNode.Nodes[0];
                    }
                }

                if(CurrentNode.Nodes.Count == 0)
                {
                    // Redirect ends the response by default, so the code below never runs for a
                    // leaf.
                    Response.Redirect("/templates/pages/resultpage.aspx?id=" + HttpUtility.UrlEncode(CurrentNode.ID));
                }

                top = CurrentNode.Nodes;

                // The crumb is rebuilt from the ID itself. ID A---B---C gives links A, B and C
                // pointing to ?id=A, ?id=A---B and ?id=A---B---C.
                var crumb = CurrentNode.ID.Split(new string[]{ Node.IDDelimiter }, StringSplitOptions.None);
                for (int i = 0; i < crumb.Length; i++)
                {
                    var path = string.Join(Node.IDDelimiter, crumb.Take(i + 1));
                    // A path ends with the delimiter only when a cell was empty. For example,
                    // A------C gives no link for its empty middle level.
                    if (!path.EndsWith(Node.IDDelimiter))
                    {
                        pcCrumb.Controls.Add(new LiteralControl() { Text = " / " });
                        pcCrumb.Controls.Add(new HyperLink() { NavigateUrl = "?id=" + HttpUtility.UrlEncode(path), Text = crumb[i] });
                    }
                }
            }
            
            fxSlides.DataSource = fxCarousel.DataSource = top;
            fxSlides.DataBind();
            fxCarousel.DataBind();
        }


        /// <summary>
        /// Depth-first search over the whole tree that returns the first node whose ID matches, or
        /// null.
        /// </summary>
        private Node FindNode(List<Node> nodes, string id)
        {
            foreach (Node node in nodes)
            {
                if (node.ID == id)
                    return node;
                var n = FindNode(node.Nodes, id);
                if (n != null)
                    return n;
            }
            return null;
        }

        public string GetNodesJson()
        {
            var nodes = Node.LoadFromCSV();
            return JsonConvert.SerializeObject(nodes);
        }
    }
}
