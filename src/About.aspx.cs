/*
 * Code-behind for a page whose load handler does nothing at all.
 */
using System;
using System.Web.UI;

namespace SamplePanelbar
{
    public partial class About : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
