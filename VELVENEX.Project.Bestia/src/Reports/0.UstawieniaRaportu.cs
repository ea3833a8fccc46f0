/*
 * Lets the user pick one report out of a report package shown as a grouped list. GetReport builds
 * the form, fills it through LoadData from the package element's children, shows it modally and
 * returns the chosen child element or null.
 */
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Project.Bestia.Reports
{
    public partial class ReportDialog : DevExpress.XtraEditors.XtraForm
    {
        public ReportDialog()
            : base()
        {
            InitializeComponent();
            // Set after InitializeComponent so this title replaces the one the designer sets.
            this.Text = "Wybór sprawozdania z paczki sprawozdań";
            this.Icon = VELVENEX.Project.Bestia.Properties.Resources.Bestia;
        }

        /// <summary>
        /// Returns this so it can chain after the constructor, as GetReport does.
        /// </summary>
        public ReportDialog LoadData(XElement reports)
        {
            foreach (XElement report in reports.Elements())
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Tag = report;
                var type = report.Name.LocalName;

                // Groups are matched by Name, which holds the local name because new groups use it
                // as both key and header.
                foreach(ListViewGroup group in this.lv.Groups)
                {
                    if (group.Name == type)
                    {
                        lvi.Group = group;
                    }
                }

                if (lvi.Group == null)
                {
                    // Add returns the new group's index. The group is made before the header
                    // check, so a report with no Naglowek can leave a group with no rows.
                    int groupIndex = this.lv.Groups.Add(new ListViewGroup(type, type));
                    lvi.Group = this.lv.Groups[groupIndex];
                }

                XElement header = report.Element("Naglowek");
                if (header != null)
                {
                    // Version 0 shows as Pierwotna and any other value as, say, Wersja 2; each
                    // missing child becomes an empty string so the eight subitems stay aligned
                    // with the columns.
                    lvi.Text = header.Element("Wersja") != null ? header.Element("Wersja").Value == "0" ? "Pierwotna" : "Wersja " + header.Element("Wersja").Value : string.Empty;
                    lvi.SubItems.Add(header.Element("DataSprawozdania") != null ? header.Element("DataSprawozdania").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("SymbolPozabudzetowy") != null ? header.Element("SymbolPozabudzetowy").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("Dzial") != null ? header.Element("Dzial").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("Rozdzial") != null ? header.Element("Rozdzial").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("DysponentDotacji") != null ? header.Element("DysponentDotacji").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("RodzajZadania") != null ? header.Element("RodzajZadania").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("BilansLacznyDla") != null ? header.Element("BilansLacznyDla").Value : string.Empty);
                    lvi.SubItems.Add(header.Element("Uwagi") != null ? header.Element("Uwagi").Value : string.Empty);
                    this.lv.Items.Add(lvi);
                }
            }
            return this;
        }

        public static XElement GetReport(XElement reports)
        {
            using (ReportDialog form = new ReportDialog().LoadData(reports))
            {
                // Returns the element stored in the first selected item's Tag; Cancel, closing the
                // form, or OK with nothing selected all lead to null.
                if (form.ShowDialog() == DialogResult.OK && form.lv.SelectedItems != null && form.lv.SelectedItems.Count > 0)
                {
                    return form.lv.SelectedItems[0].Tag as XElement;
                }
            }

            return null;
        }
    }
}
