/*
 * Code-behind for the master page; its load handler is empty.
 */
using System;
using System.Web.UI;

namespace SamplePanelbar
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
