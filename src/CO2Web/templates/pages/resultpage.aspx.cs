/*
 * Shows one product from the node tree that Node.LoadFromCSV reads, chosen by the "id" query
 * value, under a breadcrumb trail back to the gallery. OnInit runs AssignData before Page_Load, so
 * by the time Page_Load reads CurrentNode it is set or the request has already been redirected.
 * FindNode searches the tree depth first.
 */
using CO2Web.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages
{
    public partial class ResultPage : BasePage
    {
        public Node CurrentNode { get; set; }

        protected override void OnInit(EventArgs e)
        {
            AssignData();
            
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This relies on CurrentNode not being null: a missing node was redirected in OnInit,
            // and Response.Redirect(url) ends the response. A weight that is empty, whitespace or
            // exactly "0" hides the cap opening block, but "0.0" still shows it.
            if(string.IsNullOrWhiteSpace(this.CurrentNode.CapOpeningWeight) || this.CurrentNode.CapOpeningWeight == "0")
            {
                CapOpeningPlaceHolder.Visible = false; 
            }
        }

        public int Round(string source)
        {
            float p = 0;
            // Unparsable text yields 0. Otherwise the cast truncates toward zero, so "12.7" gives
            // 12 and "-3.9" gives -3.
            if (!float.TryParse(source, out p)) return 0;
            return (int)p;
        }

        public int Percent(int source, float compareto)
        {
            // Dividing by a float makes this floating-point division, so 3 and 4 give 0.75 and
            // then 75.
            return (int)((source / compareto) * 100);
        }

        public int TimesOf(int source, float compareto)
        {
            return source;
        }

        #region Private functions

        /// <summary>
        /// The gallery link always comes first; the segment links follow for the product found by its id.
        /// </summary>
        private void AssignData()
        {
            var nodes = Node.LoadFromCSV();
            pcCrumb.Controls.Add(new HyperLink()
            {
                NavigateUrl = "imagepage.aspx",
                Text = Translate("Start page title", "Gallery")
            });

            this.CurrentNode = string.IsNullOrEmpty(Request["id"]) ? null : FindNode(nodes, Request["id"]);
            // Without a product found by its id there is nothing to show, so the visitor goes back
            // to the gallery.
            if (this.CurrentNode == null)
            {
                Response.Redirect("imagepage.aspx");
            }
            else
            {
                // An ID holds its ancestors' names joined by Node.IDDelimiter, so "A---B---C" yields
                // the links A, A---B and A---B---C.
                var crumb = this.CurrentNode.ID.Split(new string[] { Node.IDDelimiter }, StringSplitOptions.None);
                for (int i = 0; i < crumb.Length; i++)
                {
                    string path = string.Join(Node.IDDelimiter, crumb.Take(i + 1));
                    // An empty segment leaves the joined path ending in the delimiter, so it gets
                    // no link. "A------B" splits into A, empty and B, so only A and A------B are
                    // linked.
                    if (!path.EndsWith(Node.IDDelimiter))
                    {
                        pcCrumb.Controls.Add(new LiteralControl { Text = " / " });
                        pcCrumb.Controls.Add(new HyperLink
                        {
                            NavigateUrl = "imagepage.aspx?id=" + HttpUtility.UrlEncode(path),
                            Text = crumb[i]
                        });
                    }
                }
            }
        }

        private Node FindNode(List<Node> nodes, string id)
        {
            foreach (var n in nodes)
            {
                // A node is checked before its children, so the first match in that order wins
                // when IDs repeat. Both sides are trimmed, so surrounding spaces don't block a
                // match.
                if (n.ID.Trim() == id.Trim()) return n;
                var fn = FindNode(n.Nodes, id);
                if (fn != null) return fn;
            }

            return null;
        }

        #endregion
    }
}
