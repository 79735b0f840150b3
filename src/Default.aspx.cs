using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Xml.XPath;

namespace XmlParsingDom2
{
  public class Default : System.Web.UI.Page
  {
    protected HtmlForm form1;

    static readonly object DataLock = new object();

    /// <summary>
    /// Every load, postbacks included, appends one message and saves, so the new one shows only on
    /// the next request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      // One load at a time reads, appends to and saves the shared file, so no message is lost
      lock (DataLock)
      {
        // Load the document
        XDocument xdoc = XDocument.Load(Server.MapPath("~/App_Data/Data.xml"));

        // Obtain the data obtained with the function xpath
        foreach (XElement el in xdoc.XPathSelectElements("/messages/message"))
        {
          HtmlGenericControl div = new HtmlGenericControl("div");
        
          HtmlGenericControl toDiv = new HtmlGenericControl("div");
          toDiv.InnerText = (string)el.Attribute("to");

          HtmlGenericControl fromDiv = new HtmlGenericControl("div");
          fromDiv.InnerText = (string)el.Attribute("from");

          HtmlGenericControl messageDiv = new HtmlGenericControl("div");
          // Value joins the text of all descendant nodes, not only direct text.
          messageDiv.InnerText = el.Value;

          div.Controls.Add(toDiv);
          div.Controls.Add(fromDiv);
          div.Controls.Add(messageDiv);

          form1.Controls.Add(div);
        }

        // Create a new element
        XElement xElement = new XElement("message", new XAttribute("to", "Alice"), new XAttribute("from", "Bob"), "Hello from linq xml");

        // Add a new element
        xdoc.XPathSelectElement("/messages").Add(xElement);
      
        // Save the changed document
        xdoc.Save(Server.MapPath("~/App_Data/Data.xml"));
      }
    }
  }
}
