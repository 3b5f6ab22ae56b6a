/*
 * Lists stored research URLs. Selecting an entry fills the address box; pressing Enter in the box
 * stores the typed URL as a new entry, commits it and appends it to the list.
 */
using System.Windows.Forms;
using DevExpress.Xpo;
using QuabeRa.Browser;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.BusinessObjects;

namespace QuabeRa.Diagram.Documents.Forms;

public class ResearchForm : Form
{
    readonly WebUrlControl browser = new WebUrlControl();
    readonly ListBox items = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Url" };

    public ResearchForm()
    {
        var session = DefaultConnectionManager.Instance.GetSession();
        Text = "Research";
        Controls.Add(items);
        // The address box is added after the list, so its top dock is laid out first and the list
        // fills the remaining space.
        Controls.Add(browser);
        items.Items.AddRange(new XPCollection<SearchItem>(session).ToArray());
        items.SelectedIndexChanged += (s, e) => browser.Url = ((SearchItem)items.SelectedItem).Url;
        browser.AddressChangedEvent += (s, e) =>
        {
            var item = new SearchItem(session) { Url = browser.Url };
            item.Save();
            session.CommitChanges();
            items.Items.Add(item);
        };
    }
}
