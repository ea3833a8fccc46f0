/*
 * Turns a loaded planning document into a legal-act project file. Execute loads the input file
 * into a PlanningDocument and hands it to the wizard. CreateProject checks the issuing body and
 * institution, builds the act XML in GetXml, zips it and runs the NORDARIA controller to write the
 * project to BestiaController.OutputFileName. GetXml adds the legal basis and, when attachments
 * exist, a zalaczniki element to which the Add methods append numbered zalacznik entries, sharing
 * one counter passed by ref. BuildGroupsForDivision arranges the rows of a standard attachment
 * into division and chapter groups.
 */
using VELVENEX.Configuration.ConfigFileElements;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using System;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;

namespace VELVENEX.Project.Bestia.Documents
{
    internal class PlanningDocumentController : BaseDocumentController
    {
        /// <summary>
        /// Static and settable, so a value assigned through DescriptionColumnName applies to every
        /// controller instance for the rest of the process; it starts as "Temat".
        /// </summary>
        private static string descriptionColumnName = "Temat";

        public static string DescriptionColumnName
        {
            get { return descriptionColumnName; }
            set { descriptionColumnName = value; }
        }

        public PlanningDocumentController(string fileName)
            : base(fileName)
        {
        }

        /// <summary>
        /// Loads FileName through PlanningDocument.Load, which wraps any XML parse failure in an
        /// exception with its own message, and returns whatever the wizard produces from that
        /// document.
        /// </summary>
        public override Zipx.ProjectFile Execute()
        {
            return PlanningDocumentWizard.ShowPlanningDocumentWizard(new PlanningDocument().Load(FileName));
        }

        /// <summary>
        /// Tworzenie projektu
        /// </summary>
        /// <param name="document">Wczytany plan budżetu</param>
        internal static VELVENEX.Project.Zipx.ProjectFile CreateProject(LegislativeBodyData l, InstitutionData i, LegalActType t, string number,
            string status, string title, DateTime date, string preamble, PlanningDocument document, DictionaryReplacement dictionaryReplacement)
        {
            // Both selections are checked before any XML is built; the institution is validated
            // here but is not passed on to GetXml.
            if (l == null)
            {
                throw new Exception("Nie wybrano organu wydającego.");
            }

            if (i == null)
            {
                throw new Exception("Nie wybrano instytucji przekazującej.");
            }

            // The steps run in a fixed order: the act XML is built first, CreateZip packages it
            // and returns a path, and Execute turns that package into the project at the shared
            // output path.
            var xml = GetXml(l, t, number, status, title, ref date, preamble, document, dictionaryReplacement);

            var dpathZip = VELVENEX.Project.NORDARIA.Controller.CreateZip(xml);

            var dpathOut = BestiaController.OutputFileName;

            return VELVENEX.Project.NORDARIA.Controller.Execute(dpathZip, dpathOut);
        }

        private static XElement GetXml(LegislativeBodyData l, LegalActType t, string number, string status, string title, ref DateTime date, string preamble, PlanningDocument document, DictionaryReplacement dictionaryReplacement)
        {
            // The status text is mapped to a LegalActStatus by matching the Description attributes
            // of the enum members, so status has to match one of those descriptions.
            var legislativeActStatus = (LegalActStatus)TypeExtensions2.GetEnumByDescriptionAttributeString(typeof(LegalActStatus), status);

            // The act mark combines type, status, date, number, title and the issuing body's
            // nominative and genitive names. The XmlDocument of the returned file is the root that
            // every further element is added to.
            ILegalActXmlFile zal = LegalActController.CreateLegalAct(LegalActController.CreateLegalActMark(t, legislativeActStatus, date, number, l.NameNominative, l.NameGenitive, title));

            var ax = zal.XmlDocument;

            // The preamble text becomes the legal-basis element, flagged as not repealed and
            // visible.
            ax.Add(new XElement("podstawa-prawna",
                                new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                                new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)),
                                new XText(preamble)));

            // Requires document.Attachments to be non-null, which PlanningDocument.Load sets only
            // when the source contains a Zalaczniki element.
            if (document.Attachments.HasAttachments)
            {
                var axa = new XElement("zalaczniki");

                // nr is shared by reference and incremented only when an attachment is actually
                // written, so the numbering has no gaps. For example, with no revenue plan but an
                // outgoes plan present, the outgoes plan becomes attachment 1. The order of the
                // calls below fixes which attachment gets which number.
                int nr = 1;
                AddStandardAttachment(document.Attachments.RevenuePlan, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.RevenuePlan);
                AddStandardAttachment(document.Attachments.OutgoesPlan, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.OutgoesPlan);
                AddStandardAttachment(document.Attachments.IncomePlan, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.IncomePlan);
                AddStandardAttachment(document.Attachments.UsesPlan, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.UsesPlan);
                AddStandardAttachment(document.Attachments.FinancialPlanOfRevenueToTaskAssigned, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.FinancialPlanOfRevenueToTaskAssigned);
                AddStandardAttachment(document.Attachments.FinancialPlanOfOutgoesToTaskAssigned, ref nr, axa, dictionaryReplacement, BudgetAttachmentType.FinancialPlanOfRevenueToTaskAssigned);
                AddDebitForecastAttachment(document.Attachments.DebitForecast, ref nr, axa, document);

                ax.Add(axa);
            }

            return ax;
        }

        /// <summary>
        /// Writes the debit forecast as one zalacznik whose columns are the positions of a
        /// description, one per year, split into tables of at most five columns. The column count
        /// comes from the first description only, and document.Header must be set because its
        /// BudgetYear feeds the header row. A null forecast or one without descriptions writes
        /// nothing and leaves nr unchanged.
        /// </summary>
        private static void AddDebitForecastAttachment(DebitForecastAttachment sa, ref int nr, XElement ax, PlanningDocument document)
        {
            if (sa != null && sa.Descriptions.Count > 0)
            {
                var a = new XElement("zalacznik",
                                     new XAttribute("nr", nr),
                                     new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                                    new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)));


                string description = sa.GetType().GetDescription();
                if (!string.IsNullOrEmpty(description))
                {
                    a.Add(new XElement("tytul", new XText(description)));
                }

                int posCount = sa.Descriptions[0].Positions.Count;
                int diff = 5;

                // With more than five positions the columns are paged. For 12 positions, i takes
                // the values 0, 5 and 10 and k the values 5, 10 and 12, giving three tables for
                // positions 0–4, 5–9 and 10–11. Each table is preceded by a srodtytul naming the
                // first and last year of its range.
                if (posCount > diff)
                {
                    for (int i = 0; i < posCount; )
                    {
                        int k = 0;
                        // When fewer than five columns remain, k is clamped to posCount, because i
                        // + (posCount - i) equals posCount; otherwise the page ends five columns
                        // later.
                        if (i + diff > posCount)
                        {
                            k = i + (posCount - i);
                        }
                        else
                        {
                            k = i + diff;
                        }
                        XElement axt = new XElement("tabela",
                            new XAttribute("odleglosc-akapitu", 0),
                            new XAttribute("szerokosc-krawedzi", 0),
                            new XAttribute("szerokosc", 90));
                        /// Nagłówek
                        string desc = "Lata od " + sa.Descriptions[0].Positions[i].Year.ToString() + " do " + sa.Descriptions[0].Positions[k - 1].Year.ToString();
                        a.Add(new XElement("srodtytul", new XText(desc)));

                        // The loop breaks after its first pass, so only the first description
                        // supplies the header row, built for columns i to k-1 and the budget year.
                        foreach (var ax1 in sa.Descriptions)
                        {
                            axt.Add(ax1.GetFirstTableRow(document.Header.BudgetYear, i, k));
                            break;
                        }


                        // Every description then adds one data row over the same column range, so
                        // each table has one header row plus one row per description.
                        foreach (var ax1 in sa.Descriptions)
                        {
                            axt.Add(ax1.GetTableRow(i, k));
                        }

                        a.Add(axt);
                        // The step mirrors the computation of k, so i always lands on k and the
                        // loop ends exactly at posCount.
                        if (i + diff > posCount)
                        {
                            i += posCount - i;
                        }
                        else
                        {
                            i += diff;
                        }
                    }
                }
                else
                {
                    // With five or fewer positions a single table without a srodtytul is written,
                    // and 0, 0 is passed as the column range to both row builders.
                    var axt = new XElement("tabela",
                              new XAttribute("odleglosc-akapitu", 0),
                              new XAttribute("szerokosc-krawedzi", 0),
                              new XAttribute("szerokosc", 90));

                    foreach (var ax1 in sa.Descriptions)
                    {
                        axt.Add(ax1.GetFirstTableRow(document.Header.BudgetYear, 0, 0));
                        break;
                    }

                    foreach (var ax1 in sa.Descriptions)
                    {
                        axt.Add(ax1.GetTableRow(0, 0));
                    }

                    a.Add(axt);
                }
                ax.Add(a);

                nr++;
            }
        }

        /// <summary>
        /// Writes one zalacznik for a standard attachment, made of a title, a header row from the
        /// first position, and data rows that are either grouped by division and chapter or written
        /// flat. A null attachment writes nothing and leaves nr unchanged. An attachment with no
        /// positions still gets a zalacznik containing an empty table.
        /// </summary>
        private static void AddStandardAttachment(StandardAttachment sa, ref int nr, XElement ax, DictionaryReplacement dictionaryReplacement, BudgetAttachmentType type)
        {
            if (sa != null)
            {
                var a = new XElement("zalacznik",
                                     new XAttribute("nr", nr),
                    new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                    new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)));


                // The title is what GetDescription returns for the runtime type; the subclasses
                // carry Description attributes such as "Plan dochodów" on RevenuePlanAttachment.
                // An empty or null result leaves out the tytul element.
                string description = sa.GetType().GetDescription();
                if (!string.IsNullOrEmpty(description))
                {
                    a.Add(new XElement("tytul", new XText(description)));
                }

                XElement axt = new XElement("tabela",
                    new XAttribute("odleglosc-akapitu", 0),
                    new XAttribute("szerokosc-krawedzi", 0),
                    new XAttribute("szerokosc", 90));

                foreach (var ax1 in sa.Positions)
                {
                    axt.Add(ax1.GetFirstTableRow());
                    break;
                }

                var groups = BuildGroupsForDivision(sa.Positions);

                // Groups exist only when at least one position has a non-empty Division. In that
                // case each group writes its own rows through AddRowsForGroup and the flat loop is
                // skipped.
                if (groups.Count > 0)
                {
                    foreach (var group in groups)
                    {
                        group.AddRowsForGroup(type, dictionaryReplacement, axt);
                    }
                }
                else
                {
                    foreach (var ax1 in sa.Positions)
                    {
                        axt.Add(ax1.GetTableRow(type, dictionaryReplacement, false));
                    }
                }
                a.Add(axt);
                ax.Add(a);

                nr++;
            }
        }

        /// <summary>
        /// Groups the positions that have a non-empty Division by division, in order of first
        /// appearance, and splits each division further by Chapter. The result is a two-level tree:
        /// each division group holds all its positions plus one child group per chapter. Positions
        /// without a division are left out, and an input with no divisions gives an empty list.
        /// </summary>
        private static List<PlanningDocumentGroup> BuildGroupsForDivision(Collection<PlanningDocumentPosition> positions)
        {
            var result = new List<PlanningDocumentGroup>();
            var divisions = positions.Where(c => !string.IsNullOrEmpty(c.Division)).GroupBy(c => c.Division);
            PlanningDocumentGroup parentGroup = null;

            foreach (var division in divisions)
            {
                parentGroup = new PlanningDocumentGroup() { GroupName = division.Key, GroupType = "Division" };

                foreach (var c in division)
                {
                    if (c != null)
                    {
                        parentGroup.PlaningDocumentPositions.Add(c);

                        // The column dictionary is assigned once per group, while it is still
                        // empty. It comes from the static FirstColumnListDictionary when that is
                        // set, so all groups then share that one object; otherwise it comes from
                        // the first position's own GetColumnList.
                        if (parentGroup.ColumnListDictionary.Count == 0)
                        {
                            if (PlanningDocumentPosition.FirstColumnListDictionary != null)
                            {
                                parentGroup.ColumnListDictionary = PlanningDocumentPosition.FirstColumnListDictionary;
                            }
                            else
                            {
                                parentGroup.ColumnListDictionary = c.GetColumnList();
                            }
                        }
                    }
                }

                // Chapter keys are not filtered, so positions with a null or empty Chapter form a
                // chapter group of their own; ParentGroup links each chapter group back to its
                // division.
                var chapters = division.GroupBy(cr => cr.Chapter);

                foreach (var chapter in chapters)
                {
                    var chapterGroup = new PlanningDocumentGroup() { ParentGroup = parentGroup, GroupName = chapter.Key, GroupType = "Chapter" };

                    foreach (var c in chapter)
                    {
                        chapterGroup.PlaningDocumentPositions.Add(c);

                        if (chapterGroup.ColumnListDictionary.Count == 0)
                        {
                            if (PlanningDocumentPosition.FirstColumnListDictionary != null)
                            {
                                chapterGroup.ColumnListDictionary = PlanningDocumentPosition.FirstColumnListDictionary;
                            }
                            else
                            {
                                chapterGroup.ColumnListDictionary = c.GetColumnList();
                            }
                        }
                    }

                    parentGroup.PlaningDocumentGroups.Add(chapterGroup);
                }

                result.Add(parentGroup);
            }

            return result;
        }

        /// <summary>
        /// Nothing needs preparing, so the same controller is returned and calls can be chained.
        /// </summary>
        public override BaseDocumentController Initialize()
        {
            return this;
        }
    }
}
