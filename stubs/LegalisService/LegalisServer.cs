// Stand-in for the SIP Legalis web service that VELVENEX.Legalis's CurrentLegalRegulationsControllerSingleton
// calls, written for this project: a local HTTP server answering from acts.json in a data folder
//   [{ SolmerenSipId, Type (CommonShared LegalActType name), Date, Title, Journal {Type, Year, Number?, Position},
//      Consolidated, References [journal...], Units [{ SolmerenSipId, Mark ("art. 18 ust. 2 pkt 15"), Text }] }]
//   GET  api/Search?title=&signDate=     acts in force on signDate whose title holds every word asked for
//   GET  api/Product/{id}?date=           the act with its publication and amendments
//   GET  api/UnitHistory/{id}?darkMode=   an HTML page with the unit's text
//   POST api/LegalBasisFullCheck          {legalBasis, validFrom, journal}: the acts and units the text names
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition;
using CommonShared.Models.SIP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LegalisService
{
    public class LegalisServer : IDisposable
    {
        public class Journal
        {
            public string Type { get; set; }
            public int Year { get; set; }
            public int? Number { get; set; }
            public int Position { get; set; }

            public override string ToString()
            {
                return Type + " z " + Year + " r." + (Number.HasValue ? " Nr " + Number + "," : string.Empty) + " poz. " + Position;
            }
        }

        public class Unit
        {
            public int SolmerenSipId { get; set; }
            public string Mark { get; set; }
            public string Text { get; set; }
        }

        public class Act
        {
            public int SolmerenSipId { get; set; }
            public LegalActType Type { get; set; }
            public DateTime Date { get; set; }
            public string Title { get; set; }
            public Journal Journal { get; set; }
            public bool Consolidated { get; set; }
            public List<Journal> References { get; set; } = new List<Journal>();
            public List<Unit> Units { get; set; } = new List<Unit>();
        }

        private static readonly string[] Months = { "stycznia", "lutego", "marca", "kwietnia", "maja", "czerwca", "lipca", "sierpnia", "września", "października", "listopada", "grudnia" };
        private static readonly Regex UnitPattern = new Regex(@"art\.\s*(?<art>\d+[a-z]*)(?<rest>(?:\s*(?:ust\.|pkt|lit\.)\s*\d*[a-z]*\)?)*)", RegexOptions.IgnoreCase);

        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        private readonly List<Act> acts;

        /// <param name="prefix">e.g. http://localhost:5077/</param>
        public LegalisServer(string prefix, string dataDirectory)
        {
            this.prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            listener.Prefixes.Add(this.prefix);
            acts = JsonConvert.DeserializeObject<List<Act>>(File.ReadAllText(Path.Combine(dataDirectory, "acts.json"), Encoding.UTF8));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "LegalisServer" }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Write(context, 500, "text/plain", ex.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string id = path.Substring(path.LastIndexOf('/') + 1);
            if (path.EndsWith("/api/Search", StringComparison.OrdinalIgnoreCase))
            {
                WriteJson(context, Search(request.QueryString["title"] ?? string.Empty, ParseDate(request.QueryString["signDate"])));
            }
            else if (path.IndexOf("/api/Product/", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                Act act = acts.FirstOrDefault(a => a.SolmerenSipId.ToString() == id);
                if (act == null)
                    Write(context, 404, "text/plain", "Nie znaleziono aktu " + id);
                else
                    WriteJson(context, Product(act));
            }
            else if (path.IndexOf("/api/UnitHistory/", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var found = acts.SelectMany(a => a.Units.Select(u => new { Act = a, Unit = u })).FirstOrDefault(x => x.Unit.SolmerenSipId.ToString() == id);
                if (found == null)
                    Write(context, 404, "text/plain", "Nie znaleziono jednostki " + id);
                else
                    Write(context, 200, "text/html", UnitHistory(found.Act, found.Unit, request.QueryString["darkMode"] == "true"));
            }
            else if (path.EndsWith("/api/LegalBasisFullCheck", StringComparison.OrdinalIgnoreCase) && request.HttpMethod == "POST")
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                JObject data = JObject.Parse(body);
                WriteJson(context, FullCheck((string)data["legalBasis"] ?? string.Empty, ParseDate((string)data["validFrom"])));
            }
            else
            {
                Write(context, 404, "text/plain", "Nieznany adres " + path);
            }
        }

        public List<LegalActSipModel> Search(string title, DateTime signDate)
        {
            string[] words = title.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return acts.Where(a => a.Date <= signDate && words.All(w => a.Title.ToLower().Contains(w)))
                .Select(a => new LegalActSipModel
                {
                    SolmerenSipId = a.SolmerenSipId,
                    Type = a.Type,
                    Date = a.Date,
                    Title = a.Title,
                    Publication = a.Journal.ToString(),
                    Link = prefix + "act/" + a.SolmerenSipId
                }).ToList();
        }

        private object Product(Act act)
        {
            return new
            {
                act.SolmerenSipId,
                IsConsolidationText = act.Consolidated,
                PublishNumberYear = act.Journal.Year.ToString(),
                PublishNumberNumber = act.Journal.Number.HasValue ? act.Journal.Number.ToString() : null,
                PublishNumberPosition = act.Journal.Position.ToString(),
                LegalActType = act.Type.ToString(),
                DocumentDate = act.Date,
                act.Title,
                Creator = act.Journal.Type,
                References = act.References.Select(r => r.ToString()).ToList()
            };
        }

        private string UnitHistory(Act act, Unit unit, bool darkMode)
        {
            string colors = darkMode ? "background:#1e1e1e;color:#e0e0e0" : "background:#ffffff;color:#000000";
            return "<html><head><meta charset=\"utf-8\"/></head><body style=\"" + colors + "\"><h3>" + WebUtility.HtmlEncode(unit.Mark + " " + Display(act))
                + "</h3><p>" + WebUtility.HtmlEncode(unit.Text) + "</p><p>" + WebUtility.HtmlEncode(act.Journal.ToString()) + "</p></body></html>";
        }

        private static string Display(Act act)
        {
            string type = act.Type.ToString().ToLower();
            return char.ToUpper(type[0]) + type.Substring(1) + " z dnia " + DateName(act.Date) + " " + act.Title;
        }

        private static string DateName(DateTime date)
        {
            return date.Day + " " + Months[date.Month - 1] + " " + date.Year + " r.";
        }

        /// <summary>
        /// The acts the text names (by title) in the order it names them; for each, the units cited
        /// before its title, and the text of the basis split into one fragment per act.
        /// </summary>
        public LegalBasisFullCheckModel FullCheck(string legalBasis, DateTime validFrom)
        {
            string text = Regex.Replace(legalBasis, @"\s+", " ");
            var found = acts.Where(a => a.Date <= validFrom)
                .Select(a => new { Act = a, Index = text.IndexOf(a.Title, StringComparison.OrdinalIgnoreCase) })
                .Where(x => x.Index >= 0).OrderBy(x => x.Index).ToList();

            var model = new LegalBasisFullCheckModel
            {
                DefaultLegalBasisText = legalBasis,
                LegalBasisActsTree = new List<LegalBasisActFullCheckModel>(),
                CorrectLegalBasisFragments = new List<CorrectLegalBasisTextFragmentModel>()
            };
            int start = 0;
            foreach (var x in found)
            {
                Act act = x.Act;
                int end = x.Index + act.Title.Length;
                string segment = text.Substring(start, end - start);
                var actModel = new LegalBasisActFullCheckModel
                {
                    Display = Display(act),
                    Title = act.Title,
                    ShortTitle = act.Title,
                    Status = SIPLegalActStatus.Current,
                    SolmerenSipId = act.SolmerenSipId,
                    Link = prefix + "act/" + act.SolmerenSipId,
                    RelationKind = LegalBasisRelationKind.MainAct,
                    Type = act.Type,
                    Date = act.Date,
                    ExternalActInfo = new LegalBasisActExternalModel { Journal = ToModel(act.Journal), PrimaryLegalActSipSolmerenId = act.SolmerenSipId, Status = SIPLegalActStatus.Current },
                    Units = new List<LegalBasisUnitFullCheckModel>()
                };
                foreach (Match m in UnitPattern.Matches(segment))
                {
                    string article = "art. " + m.Groups["art"].Value;
                    string mark = (article + " " + Regex.Replace(m.Groups["rest"].Value, @"\s+", " ").Trim()).Trim().TrimEnd(')');
                    var group = actModel.Units.FirstOrDefault(u => u.FullUnitMark == article);
                    if (group == null)
                    {
                        group = UnitModel(act, article, mark != article);
                        actModel.Units.Add(group);
                    }
                    if (mark != article)
                    {
                        group.Units = group.Units ?? new List<LegalBasisUnitFullCheckModel>();
                        group.Units.Add(UnitModel(act, mark, false));
                    }
                }
                model.LegalBasisActsTree.Add(actModel);

                var fragment = new CorrectLegalBasisTextFragmentModel
                {
                    IsConsolidationText = act.Consolidated,
                    Text = segment,
                    LegalBasisJournal = ToModel(act.Journal),
                    LegalBasisJournalString = act.Journal.ToString(),
                    JournalReferences = act.References.Select(ToModel).ToList()
                };
                if (act.References.Count > 0)
                {
                    fragment.JournalLinkString = ", ";
                    fragment.JournalReferencesString = string.Join(", ", act.References.Select(r => r.Year == act.Journal.Year ? "poz. " + r.Position : r.ToString()));
                    fragment.FootnoteJournalString = "Zmiany wymienionej ustawy zostały ogłoszone w " + string.Join(" i ", act.References.Select(r => r.ToString())) + ".";
                }
                model.CorrectLegalBasisFragments.Add(fragment);
                // the citation in brackets after the title belongs to this act
                int close = end < text.Length && text.Substring(end).TrimStart().StartsWith("(") ? text.IndexOf(')', end) : -1;
                start = close >= 0 ? close + 1 : end;
            }
            if (start < text.Length)
            {
                model.CorrectLegalBasisFragments.Add(new CorrectLegalBasisTextFragmentModel { Text = text.Substring(start) });
            }
            return model;
        }

        private static LegalBasisUnitFullCheckModel UnitModel(Act act, string mark, bool isGroup)
        {
            Unit unit = act.Units.FirstOrDefault(u => string.Equals(u.Mark, mark, StringComparison.OrdinalIgnoreCase));
            bool known = unit != null || (isGroup && act.Units.Any(u => u.Mark.StartsWith(mark + " ", StringComparison.OrdinalIgnoreCase)));
            return new LegalBasisUnitFullCheckModel
            {
                Display = mark,
                FullUnitMark = mark,
                UnitValue = unit != null ? unit.Text : null,
                SolmerenSipId = unit != null ? unit.SolmerenSipId : 0,
                IsGroupUnit = isGroup,
                RelationKind = LegalBasisRelationKind.MainAct,
                Status = known ? LegalActUnitStatus.Current : LegalActUnitStatus.NotFound
            };
        }

        private static JournalModel ToModel(Journal journal)
        {
            return new JournalModel { Type = journal.Type, Year = journal.Year, Number = journal.Number, Position = journal.Position };
        }

        private static DateTime ParseDate(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.Now;
        }

        private static void WriteJson(HttpListenerContext context, object value)
        {
            Write(context, 200, "application/json", JsonConvert.SerializeObject(value));
        }

        private static void Write(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
