// Plain stand-in for the DevExpress controls ASPxNavBar and ASPxMenu (DevExpress is not served
// here), written from how this project calls them: the master pages bind them to an
// XmlDataSource, and they render its nodes as nested lists of links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    // Renders <div id="{ClientID}"><ul><li>{group text}<ul><li><a href="{url}">{text}</a></li>
    // ...</ul></li>...</ul></div>. A node's text is its "text" attribute and its link its "url"
    // attribute ("~/" resolved to the site root), both names matched without regard to case; a
    // node with neither (the XML file's root element) shows only its children. Bound anew on
    // every request.
    public class ASPxNavBar : HierarchicalDataBoundControl
    {
        private readonly LinkTree tree = new LinkTree();

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RequiresDataBinding = true;
        }

        protected override void PerformDataBinding()
        {
            base.PerformDataBinding();
            tree.Bind(GetData(string.Empty));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            tree.Render(writer, this);
        }
    }

    // The same renderer as ASPxNavBar, for the header menu.
    public class ASPxMenu : ASPxNavBar
    {
    }

    internal sealed class LinkTree
    {
        private List<Node> nodes = new List<Node>();

        public void Bind(HierarchicalDataSourceView view)
        {
            nodes = new List<Node>();
            if (view != null)
                Read(view.Select(), nodes);
        }

        private void Read(IHierarchicalEnumerable items, List<Node> into)
        {
            if (items == null)
                return;
            foreach (object item in items)
            {
                IHierarchyData data = items.GetHierarchyData(item);
                Node node = new Node { Text = Attribute(item, "text"), Url = Attribute(item, "url") };
                if (data != null && data.HasChildren)
                    Read(data.GetChildren(), node.Children);
                if (node.Text.Length == 0 && node.Url.Length == 0)
                    into.AddRange(node.Children);
                else
                    into.Add(node);
            }
        }

        private static string Attribute(object item, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, true);
            object value = property == null ? null : property.GetValue(item);
            return value == null ? string.Empty : value.ToString();
        }

        public void Render(HtmlTextWriter writer, Control owner)
        {
            RenderList(writer, owner, nodes);
        }

        private static void RenderList(HtmlTextWriter writer, Control owner, List<Node> list)
        {
            if (list.Count == 0)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (Node node in list)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (node.Url.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, owner.ResolveUrl(node.Url));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(node.Text.Length > 0 ? node.Text : node.Url);
                    writer.RenderEndTag();
                }
                else
                {
                    writer.WriteEncodedText(node.Text);
                }
                RenderList(writer, owner, node.Children);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private sealed class Node
        {
            public readonly List<Node> Children = new List<Node>();

            public string Text { get; set; }

            public string Url { get; set; }
        }
    }
}
