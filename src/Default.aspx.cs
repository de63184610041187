/*
 * Code-behind for the default page; its load handler is empty.
 */
using System;
using System.Web.UI;

namespace SamplePanelbar
{
    public partial class _Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
