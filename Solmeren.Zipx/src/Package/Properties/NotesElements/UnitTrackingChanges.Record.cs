namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// Recording half of UnitTrackingChanges: the changes the editor marks in the act's XML (fragments with
    /// tekst-dodany / tekst-skreslony in the colour of their author, kolor-podkreslenia for the colour of text
    /// added by one user and struck out by another) are taken by unit into new records, and the users by colour.
    /// </summary>
    public partial class UnitTrackingChanges
    {
        private const string ADDED = "tekst-dodany";
        private const string DELETED = "tekst-skreslony";
        private const string COLOR = "kolor";
        private const string UNDERLINE_COLOR = "kolor-podkreslenia";

        /// <summary>
        /// The entry of the user in the user's colour, added (dated now, numbered after the user's earlier
        /// entries) when the user has none in that colour.
        /// </summary>
        public UserTrackingChange AddUser(UserTrackingChange user)
        {
            var entry = UsersChanges.LastOrDefault(x => x.Key == user.Key && UserTrackingChange.SameColor(x.ChangeColor, user.ChangeColor));
            if (entry == null)
            {
                entry = Copy(user, user.ChangeColorName);
                entry.StartDate = DateTime.Now;
                entry.EndDate = DateTime.Now;
                entry.ChangeNumber = UsersChanges.Count(x => x.Key == user.Key);
                UsersChanges.Add(entry);

                var entries = UsersChanges.Where(x => x.Key == user.Key).ToList();
                string colors = string.Join(", ", entries.Select(x => x.ChangeColorName).Distinct());
                entries.ForEach(x => x.ColorsRange = colors);
            }
            return entry;
        }

        /// <summary>
        /// Records the changes marked in the act's XML of the main text (attachmentId null) or of an attachment.
        /// A unit whose marked changes differ from its last record gets a new record holding all of them; a change
        /// already recorded keeps its author and date. Text in a colour no user has is the changes of user (the one
        /// editing now), who gets an entry in that colour.
        /// </summary>
        public void AddChanges(XElement xml, string attachmentId, UserTrackingChange user)
        {
            var current = AddUser(user);
            var units = new List<XElement>();
            foreach (var fragment in xml.Descendants().Where(x => x.Attribute(ADDED) != null || x.Attribute(DELETED) != null))
            {
                var unit = OwnUnit(fragment);
                if (unit != null && unit != xml && !units.Contains(unit))
                    units.Add(unit);
            }

            var marked = new List<string>();
            foreach (var unit in units)
            {
                var redactionalUnit = GetUnit(unit, xml);
                var last = LastRecord(redactionalUnit, attachmentId);
                var items = unit.DescendantNodes().OfType<XElement>()
                    .Where(x => (x.Attribute(ADDED) != null || x.Attribute(DELETED) != null) && OwnUnit(x) == unit)
                    .Select(x => GetItem(x, current, last))
                    .ToList();
                marked.Add(UnitKey(redactionalUnit));
                AddRecord(last, redactionalUnit, attachmentId, ParagraphIndex(unit), items, unit);
            }

            // Units whose open changes are no longer marked (taken back in the text) get a record without them.
            foreach (var last in changes.Where(x => (x.AttachmentId ?? string.Empty) == (attachmentId ?? string.Empty) && x.Unit != null)
                                        .GroupBy(x => UnitKey(x.Unit)).Select(x => x.Last()).ToList())
            {
                if (!marked.Contains(UnitKey(last.Unit)) && last.Changes.Any(x => x.Status == UnitTrackingChangeStatus.None && (x.Added || x.Deleted)))
                    AddRecord(last, last.Unit, attachmentId, last.ParagraphIndex, new List<UnitTrackingChangeItem>(), null);
            }

            current.EndDate = DateTime.Now;
            foreach (var entry in UsersChanges)
            {
                entry.ChangesCount = OpenAndDecidedChanges().Count(x => x.AuthorKey == entry.Key && x.TextColor == entry.ChangeColorName);
            }
        }

        private void AddRecord(UnitTrackingChange last, UnitTrackingChangeRedactionalUnit unit, string attachmentId, int paragraphIndex, List<UnitTrackingChangeItem> items, XElement element)
        {
            var open = last == null ? new List<UnitTrackingChangeItem>() : last.Changes.Where(x => x.Status == UnitTrackingChangeStatus.None).ToList();
            if (open.Count == items.Count && !items.Where((x, i) => !SameChange(x, open[i])).Any())
                return;

            var record = new UnitTrackingChange
            {
                VersionName = VersionName,
                AttachmentId = attachmentId,
                ParagraphIndex = paragraphIndex,
                Unit = unit,
                BeforeRtfText = element == null ? string.Empty : Rtf(element, false),
                AfterRtfText = element == null ? string.Empty : Rtf(element, true)
            };
            record.Changes.AddRange(items);
            foreach (var item in items)
            {
                var entry = UsersChanges.FirstOrDefault(x => x.Key == item.AuthorKey && x.ChangeColorName == item.TextColor);
                if (entry != null && !record.Users.Contains(entry))
                    record.Users.Add(entry);
            }
            changes.Add(record);
        }

        /// <summary>
        /// The changes decided in any record and those still open in each unit's last record.
        /// </summary>
        private IEnumerable<UnitTrackingChangeItem> OpenAndDecidedChanges()
        {
            var lasts = changes.Where(x => x.Unit != null).GroupBy(x => (x.AttachmentId ?? string.Empty) + "|" + UnitKey(x.Unit)).Select(x => x.Last()).ToList();
            return changes.SelectMany(x => x.Changes.Where(c => c.Status != UnitTrackingChangeStatus.None || lasts.Contains(x)));
        }

        private UnitTrackingChangeItem GetItem(XElement fragment, UserTrackingChange current, UnitTrackingChange last)
        {
            var color = UserTrackingChange.ParseColor((string)fragment.Attribute(COLOR));
            var underline = UserTrackingChange.ParseColor((string)fragment.Attribute(UNDERLINE_COLOR));
            var item = new UnitTrackingChangeItem
            {
                Added = fragment.Attribute(ADDED) != null,
                Deleted = fragment.Attribute(DELETED) != null,
                Text = fragment.Value.TrimEnd('\r', '\n'),
                Date = DateTime.Now
            };
            var author = UserOfColor(color, current);
            item.TextColor = author.ChangeColorName;
            item.AuthorKey = author.Key;
            item.RtfText = Rtf(new[] { fragment }, false);
            if (item.Added && item.Deleted)
            {
                // Text one user added and another struck out: the addition is the underline colour's user's, the
                // proposal to remove it the text colour's.
                var adder = underline.IsEmpty ? author : UserOfColor(underline, current);
                item.UnderlineColor = adder.ChangeColorName;
                item.AuthorKey = adder.Key;
                item.RemoveChangeUser = author.Key;
            }

            var earlier = last == null ? null : last.Changes.FirstOrDefault(x => x.Status == UnitTrackingChangeStatus.None && SameChange(x, item));
            if (earlier != null)
            {
                item.Date = earlier.Date;
                item.AuthorKey = earlier.AuthorKey;
                item.UnderlineColor = earlier.UnderlineColor;
                item.RemoveChangeUser = earlier.RemoveChangeUser;
            }
            return item;
        }

        private UserTrackingChange UserOfColor(Color color, UserTrackingChange current)
        {
            var entry = UsersChanges.LastOrDefault(x => UserTrackingChange.SameColor(x.ChangeColor, color));
            if (entry != null || color.IsEmpty)
                return entry ?? current;
            return AddUser(Copy(current, color.ToHex()));
        }

        private static UserTrackingChange Copy(UserTrackingChange user, string colorName)
        {
            return new UserTrackingChange
            {
                Key = user.Key,
                UserName = user.UserName,
                AuthorName = user.AuthorName,
                AuthorFunction = user.AuthorFunction,
                AuthorOrganizationalUnit = user.AuthorOrganizationalUnit,
                ChangeColorName = colorName
            };
        }

        private static bool SameChange(UnitTrackingChangeItem a, UnitTrackingChangeItem b)
        {
            return a.Added == b.Added && a.Deleted == b.Deleted && a.TextColor == b.TextColor && a.Text == b.Text;
        }

        private UnitTrackingChange LastRecord(UnitTrackingChangeRedactionalUnit unit, string attachmentId)
        {
            string key = UnitKey(unit);
            return changes.LastOrDefault(x => x.Unit != null && (x.AttachmentId ?? string.Empty) == (attachmentId ?? string.Empty) && UnitKey(x.Unit) == key);
        }

        private static string UnitKey(UnitTrackingChangeRedactionalUnit unit)
        {
            var key = new StringBuilder();
            for (var u = unit; u != null; u = u.Parent)
            {
                key.Insert(0, "/" + u.Unit + ":" + u.UnitNumber);
            }
            return key.ToString();
        }

        /// <summary>
        /// The unit of an element with the units it lies in, up to the document's root.
        /// </summary>
        private static UnitTrackingChangeRedactionalUnit GetUnit(XElement element, XElement root)
        {
            UnitTrackingChangeRedactionalUnit unit = null;
            foreach (var e in element.AncestorsAndSelf().TakeWhile(x => x != root).Where(x => x.Attribute("id") != null).Reverse())
            {
                unit = new UnitTrackingChangeRedactionalUnit
                {
                    Id = (string)e.Attribute("id"),
                    Unit = e.Name.LocalName.GetRedactionalUnit(),
                    UnitNumber = (string)e.Attribute("nr") ?? string.Empty,
                    Parent = unit
                };
            }
            return unit;
        }

        /// <summary>
        /// The unit whose own text the element is (the nearest element with an id, the element itself included).
        /// </summary>
        private static XElement OwnUnit(XElement element)
        {
            return element.AncestorsAndSelf().FirstOrDefault(x => x.Attribute("id") != null);
        }

        private static int ParagraphIndex(XElement unit)
        {
            int index;
            var par = unit.AncestorsAndSelf().Select(x => (string)x.Attribute(Solmeren.Common.LegalActXml.ParagraphIndexAttribute.Name)).FirstOrDefault(x => x != null);
            return int.TryParse(par, out index) ? index : 0;
        }

        /// <summary>
        /// The wording of the unit (its own text, without the units in it) as RTF: as marked, or after the changes
        /// (added text kept plain, struck-out text left out).
        /// </summary>
        private static string Rtf(XElement unit, bool afterChanges)
        {
            var texts = unit.DescendantNodes().OfType<XText>().Where(x => OwnUnit(x.Parent) == unit);
            var rtf = new StringBuilder();
            var colors = new List<Color>();
            foreach (var text in texts)
            {
                var marked = text.Parent.AncestorsAndSelf().TakeWhile(x => x != unit).FirstOrDefault(x => x.Attribute(ADDED) != null || x.Attribute(DELETED) != null);
                AppendRun(rtf, colors, text.Value, marked, afterChanges);
            }
            return RtfDocument(rtf, colors);
        }

        private static string Rtf(IEnumerable<XElement> fragments, bool afterChanges)
        {
            var rtf = new StringBuilder();
            var colors = new List<Color>();
            foreach (var fragment in fragments)
            {
                AppendRun(rtf, colors, fragment.Value, fragment, afterChanges);
            }
            return RtfDocument(rtf, colors);
        }

        private static void AppendRun(StringBuilder rtf, List<Color> colors, string text, XElement marked, bool afterChanges)
        {
            text = text.TrimEnd('\r', '\n');
            bool deleted = marked != null && marked.Attribute(DELETED) != null;
            if (text.Length == 0 || (afterChanges && deleted))
                return;

            rtf.Append('{');
            if (marked != null && !afterChanges)
            {
                var color = UserTrackingChange.ParseColor((string)marked.Attribute(COLOR));
                if (!color.IsEmpty)
                {
                    if (!colors.Any(x => x.ToArgb() == color.ToArgb()))
                        colors.Add(color);
                    rtf.Append("\\cf").Append(colors.FindIndex(x => x.ToArgb() == color.ToArgb()) + 1);
                }
                rtf.Append(deleted ? "\\strike " : "\\ul ");
            }
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c == '\n')
                    rtf.Append("\\line ");
                else if (c > 127)
                    rtf.Append("\\u").Append((int)c).Append('?');
                else if (c != '\r')
                    rtf.Append(c);
            }
            rtf.Append('}');
        }

        private static string RtfDocument(StringBuilder body, List<Color> colors)
        {
            var rtf = new StringBuilder("{\\rtf1\\ansi\\uc1{\\colortbl;");
            foreach (var color in colors)
            {
                rtf.Append("\\red").Append(color.R).Append("\\green").Append(color.G).Append("\\blue").Append(color.B).Append(';');
            }
            return rtf.Append("}\\pard ").Append(body).Append("\\par}").ToString();
        }
    }
}
