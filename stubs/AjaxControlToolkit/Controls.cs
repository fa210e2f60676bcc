// Stand-in for the AJAX Control Toolkit, which no package registry here serves: only the controls
// and members that Velsavex BTS uses, rendered as plain HTML with no client-side behaviour.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>The toolkit's script manager: here the framework's own.</summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }

    /// <summary>
    /// A list of panes, each a header above its content. Neither it nor its panes is a naming
    /// container, so the page finds the panes and their controls by ID.
    /// </summary>
    [ParseChildren(true)]
    public class Accordion : WebControl
    {
        readonly List<AccordionPane> panes = new List<AccordionPane>();

        public Accordion() : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<AccordionPane> Panes
        {
            get { return panes; }
        }

        protected override void OnInit(EventArgs e)
        {
            foreach (AccordionPane pane in panes)
            {
                Controls.Add(pane);
            }
            base.OnInit(e);
        }
    }

    /// <summary>One pane of an Accordion: its Header and Content templates, each instantiated once.</summary>
    [ParseChildren(true)]
    public class AccordionPane : WebControl
    {
        public AccordionPane() : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single), Browsable(false)]
        public ITemplate Header { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single), Browsable(false)]
        public ITemplate Content { get; set; }

        protected override void OnInit(EventArgs e)
        {
            AddPart(Header, "header");
            AddPart(Content, "content");
            base.OnInit(e);
        }

        void AddPart(ITemplate template, string cssClass)
        {
            Panel part = new Panel();
            part.CssClass = cssClass;
            if (template != null)
            {
                template.InstantiateIn(part);
            }
            Controls.Add(part);
        }
    }

    /// <summary>Holds TabPanels; every panel is shown, each under its header.</summary>
    [ParseChildren(typeof(TabPanel))]
    public class TabContainer : WebControl
    {
        public TabContainer() : base(HtmlTextWriterTag.Div)
        {
        }
    }

    /// <summary>One tab: HeaderText above its ContentTemplate, instantiated once.</summary>
    [ParseChildren(true)]
    public class TabPanel : WebControl
    {
        public TabPanel() : base(HtmlTextWriterTag.Div)
        {
        }

        public string HeaderText { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single), Browsable(false)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            Controls.Add(new LiteralControl("<h3>" + System.Web.HttpUtility.HtmlEncode(HeaderText) + "</h3>"));
            if (ContentTemplate != null)
            {
                ContentTemplate.InstantiateIn(this);
            }
            base.OnInit(e);
        }
    }

    /// <summary>
    /// Shows the control named by PopupControlID over the page on a response where Show() was
    /// called, and keeps it hidden on every other response.
    /// </summary>
    public class ModalPopupExtender : Control
    {
        bool shown;

        public string TargetControlID { get; set; }

        public string PopupControlID { get; set; }

        public void Show()
        {
            shown = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl popup = (WebControl)NamingContainer.FindControl(PopupControlID);
            popup.Style[HtmlTextWriterStyle.Display] = shown ? "block" : "none";
            popup.Style[HtmlTextWriterStyle.Position] = "fixed";
            popup.Style[HtmlTextWriterStyle.Top] = "20%";
            popup.Style[HtmlTextWriterStyle.Left] = "30%";
            popup.Style[HtmlTextWriterStyle.BackgroundColor] = "white";
            popup.Style["border"] = "1px solid gray";
        }
    }
}
