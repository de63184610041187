/*
 * Builds a nested ul/li list on each load and puts it in a fixed-size panel inside the
 * PanelGeneric placeholder. It also registers a startup script that uses jQuery to turn the list
 * into a Kendo panel bar, with handlers that log its events to kendoConsole. Page_Load calls
 * CreatePanelKendo to fill contentPanel, then adds contentPanel to the placeholder. Two server
 * buttons created inside the list, plus Button1_Click, each write their own message to Label1.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace SamplePanelbar
{
    public partial class KAccordion : System.Web.UI.Page
    {
        /// <summary>
        /// ClientScriptManager ignores a second startup script registered with the same type and
        /// key in one request.
        /// </summary>
        private const string key_kendo = "INIT_KENDO";
        /// <summary>
        /// Both buttons are rebuilt with fixed IDs on every load, including postbacks, so each
        /// Click handler is wired again before postback events are raised.
        /// </summary>
        public Button testButton0 = null;
        public Button testButton = null;
        /// <summary>
        /// Root ul of the list; its ID matches the '#panelKendo' selector in the startup script.
        /// </summary>
        public HtmlGenericControl PanelKendo;
        /// <summary>
        /// Created with the page instance, so it exists before Page_Load sizes it and
        /// CreatePanelKendo fills it.
        /// </summary>
        protected Panel contentPanel = new Panel();

        protected void Page_Load(object sender, EventArgs e)
        {
            contentPanel.Height = 300;
            contentPanel.Width = 300;
            contentPanel.BackColor = System.Drawing.Color.Aquamarine;
            // Fills contentPanel before the panel is added to the placeholder below.
            CreatePanelKendo();
            ClientScriptManager csm = this.Page.ClientScript;
            StringBuilder script = new StringBuilder();
            // Each handler logs its event name and the text of the item's '> .k-link' child;
            // onSelect1 also appends the item index. showDetails3 centers and opens a client
            // object named wnd and is called from the image's onclick.
            string strJS = @"
                function showDetails3(e) { wnd.center().open();}
                function onSelect1(e) {
                    kendoConsole.log(""Select cs: "" + $(e.item).find(""> .k-link"").text() + e.item.index);
                }
                function onExpand1(e) {
                    kendoConsole.log(""Expand cs: "" + $(e.item).find(""> .k-link"").text());
                }
                function onCollapse1(e) {
                    kendoConsole.log(""Collapse cs: "" + $(e.item).find(""> .k-link"").text());
                }
                function onActivate1(e) {
                    kendoConsole.log(""Activate cs: "" + $(e.item).find(""> .k-link"").text());
                }
                function onContentLoad1(e) {
                    kendoConsole.log(""Content cs: "" + $(e.item).find(""> .k-link"").text());
                }
                function onError1(e) {
                    kendoConsole.log(""Error cs: "" + $(e.item).find(""> .k-link"").text());
                }
             ";
            // Shows an alert and then binds the six handlers to the panelKendo ul; it is defined
            // and called at once.
            String strJQR = @"
                var initPanel = function () {
                    alert('document ready initPanel');
                    $(""#panelKendo"").kendoPanelBar({
                        select: onSelect1,
                        expand: onExpand1,
                        collapse: onCollapse1,
                        activate: onActivate1,
                        contentLoad: onContentLoad1,
                        error: onError1
                    });
                };
                initPanel();
            ";
            // Order matters: the handler functions go at global scope, and the initializer runs
            // inside document-ready, so the list is in the DOM before kendoPanelBar runs.
            script.Append(@"<script type=""text/javascript""> ");
            script.Append(strJS);
            script.Append(@" $(document).ready(function () { ");
            script.Append(strJQR);
            script.Append(@"});</script> ");
            // This overload does not add script tags, so they are written by hand above.
            csm.RegisterStartupScript(this.GetType(), key_kendo, script.ToString());
            // Puts the whole tree into the page's control hierarchy so the buttons inside it can
            // raise events.
            PanelGeneric.Controls.Add(contentPanel);
        }

        private void CreatePanelKendo()
        {
            // Entry i is paired with subItemList[i] for its nested list.
            List<String> itemList = new List<String>();
            itemList.Add("mfItem1");
            itemList.Add("mfItem2");
            List<String> s1 = new List<String>();
            s1.Add("subitem11");
            s1.Add("subitem12");
            s1.Add("subitem13");
            List<String> s2 = new List<String>();
            s2.Add("subitem21");
            s2.Add("subitem22");
            s2.Add("subitem23");
            List<List<String>> subItemList = new List<List<String>>();
            subItemList.Add(s1);
            subItemList.Add(s2);
            PanelKendo = new HtmlGenericControl("ul");
            PanelKendo.ID = "panelKendo";
            PanelKendo.InnerHtml = "";
            PanelKendo.Attributes.Add("uniqueid", this.UniqueID);
            
            // Each pass builds one li, e.g. i = 0 gives li 'mfItem1' holding ul class 'Item1' with
            // subitem11 to subitem13.
            for (int i = 0; i < itemList.Count; i++)
            {
                try
                {
                    HtmlGenericControl item = new HtmlGenericControl("li");
                    // Setting InnerHtml replaces the children with a literal, so it must come
                    // before the nested ul is added; the label then renders first.
                    item.InnerHtml = itemList[i];
                    // A label with no matching sublist gets no nested ul.
                    if (subItemList.Count > i)
                    {
                        HtmlGenericControl sub = new HtmlGenericControl("ul");
                        sub.Attributes.Add("class", "Item" + (i + 1).ToString());
                        List<String> subitem = subItemList[i];
                        for (int j = 0; j < subitem.Count; j++)
                        {
                            HtmlGenericControl si = new HtmlGenericControl("li");
                            si.InnerHtml = subitem[j];
                            sub.Controls.Add(si);
                        }
                        item.Controls.Add(sub);
                    }
                    PanelKendo.Controls.Add(item);
                }
                catch (Exception e)
                {
                    // A failure while building one item is written to debug output, that item is
                    // skipped, and the loop goes on.
                    System.Diagnostics.Debug.WriteLine(e.Message); 
                }
            }
            // TEST open img click
            HtmlGenericControl liAd = new HtmlGenericControl("li");
            // Extra item holding an image whose click calls showDetails3, plus a copy of the s1
            // sublist.
            liAd.InnerHtml = "Test img";
            liAd.Attributes.Add("id", "liAd");
            HtmlGenericControl gcAdd = new HtmlGenericControl("img");
            gcAdd.Attributes.Add("src", "../../WarrantyPencilForParams_ASIA1.gif");
            gcAdd.Attributes.Add("onclick", "javascript:showDetails3();");
            gcAdd.Attributes.Add("style", "float:right");
            liAd.Controls.Add(gcAdd);
            HtmlGenericControl subitems = new HtmlGenericControl("ul");
            for (int i = 0; i < s1.Count; i++)
            {
                HtmlGenericControl si = new HtmlGenericControl("li");
                si.InnerHtml = s1[i];
                subitems.Controls.Add(si);
            }
            liAd.Controls.Add(subitems);
            // btn li
            testButton0 = new Button();
            testButton0.ID = "btnTest0";
            testButton0.Text = "BTN LI";
            testButton0.Attributes.Add("style", "background-color: orange");
            // The ID btnTest0 must stay the same across requests so the postback maps back to this
            // button and handler.
            testButton0.Click += new EventHandler(this.testButton0_Click);
            testButton = new Button();
            testButton.ID = "btnTest";
            testButton.Text = "BTN UL";
            testButton.Attributes.Add("style", "background-color: orange");
            testButton.Click += new EventHandler(this.testButton_Click);
            HtmlGenericControl liBtn = new HtmlGenericControl("li");
            liBtn.InnerHtml = "Test btn ";
            liBtn.Attributes.Add("id", "liBtn");
            HtmlGenericControl gcBtn = new HtmlGenericControl("input");
            gcBtn.Attributes.Add("type", "submit");
            gcBtn.Attributes.Add("value", "BTN_li");
            gcBtn.Attributes.Add("style", "background-color: aqua");
            // testButton0 sits directly in the li after its label, while testButton goes last in
            // the nested ul after the copied subitems.
            liBtn.Controls.Add(testButton0);
            HtmlGenericControl subitemsbtn = new HtmlGenericControl("ul");
            for (int i = 0; i < s1.Count; i++)
            {
                HtmlGenericControl si = new HtmlGenericControl("li");
                si.InnerHtml = s1[i];
                subitemsbtn.Controls.Add(si);
            }
            subitemsbtn.Controls.Add(testButton);
            liBtn.Controls.Add(subitemsbtn);
            // Final order of children is the two labelled items, then the image item, then the
            // button item.
            PanelKendo.Controls.Add(liAd);
            PanelKendo.Controls.Add(liBtn);
            // Page_Load adds contentPanel to PanelGeneric after this returns.
            contentPanel.Controls.Add(PanelKendo);
        }

        private void testButton0_Click(object sender, EventArgs e)
        {
            // Label1 keeps the last text written across postbacks until another handler overwrites
            // it.
            Label1.Text = "Button pressed FROM LI";
        }

        private void testButton_Click(object sender, EventArgs e)
        {
            Label1.Text = "Button pressed FROM UL";
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Label1.Text = "Button ASP presssed";
        }
    }
}
