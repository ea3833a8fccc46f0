/*
 * Runs a legal basis check and copies its result into package metadata, then fetches related acts
 * or decisions for a unit from a web API. LegalBasisFullCheck hands the text, date and configured
 * journal symbol to the injected regulations controller. GetZipxMetadata turns the returned model
 * into package types, with DrillUnits walking the unit tree recursively and
 * GetSolmerenSimilarLegalActs mapping act lists. GetSimilarLegalActs and GetDecisions post a
 * request through DownloadSpartakusFile, save the XML response to the temp directory, read it back
 * into an XmlPackageModel and map it with GetSolmerenSimilarLegalActUnit. All shared state is the
 * three readonly controllers set in the constructor.
 */
namespace VELVENEX.Editor.Core.Common
{
    using Solmeren.Common.Enumerations;
    using Solmeren.Spartakus.XmlServices;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using CommonShared;
    using CommonShared.Enumerations;
    using CommonShared.Extensions;
    using CommonShared.Models.Recognition;
    using CommonShared.Models.Spartakus;
    using VELVENEX.Legalis.Controllers;
    using Legislator.Configuration.Controllers;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Checks a document's legal basis, converts the check result into package metadata and
    /// downloads related acts and decisions from the online service. Dispose releases nothing,
    /// since no field holds a disposable resource.
    /// </summary>
    public class RegulationAndUsagesController : IRegulationAndUsagesController, IDisposable
    {
        /// <summary>
        /// Receives failed download reports, and also supplies the configuration controller in the
        /// constructor.
        /// </summary>
        private readonly ILogFileControllerSingleton LogFileController;
        /// <summary>
        /// Read for two values: the register journal symbol in LegalBasisFullCheck and the temp
        /// directory in DownloadSpartakusFile.
        /// </summary>
        private readonly IConfigFileControllerSingleton ConfigFileController;
        /// <summary>
        /// Runs the actual legal basis check; this class only adds the journal symbol and awaits
        /// the result.
        /// </summary>
        private readonly ICurrentLegalRegulationsControllerSingleton LegalisController;

        private const string URL = "http://legalacts.example/";

        /// <summary>
        /// Chained from the public constructor through :this() and sets nothing itself.
        /// </summary>
        private RegulationAndUsagesController()
        {
        }

        /// <summary>
        /// The readonly fields are assigned only here, so every method depends on the controllers
        /// passed in at construction.
        /// </summary>
        public RegulationAndUsagesController(ILogFileControllerSingleton logFileController, ICurrentLegalRegulationsControllerSingleton legalisController)
            :this()

        {
            LogFileController = logFileController;
            // The config controller is taken from the log controller, so logFileController must
            // not be null and must already expose its configuration.
            ConfigFileController = logFileController.ConfigFileController;
            LegalisController = legalisController;
        }

        /// <summary>
        /// There is no try block here, so any exception from the configuration lookup or the check
        /// reaches the caller.
        /// </summary>
        public async Task<LegalBasisFullCheckModel> LegalBasisFullCheck(string legalBasis, DateTime validFrom)
        {
            // The journal symbol from the register configuration is passed to the check, so
            // results depend on the configured journal.
            string journalAbbrevation = ConfigFileController.ConfigFile.Register.Journal.GetSymbol();
            return await LegalisController.LegalBasisFullCheck(legalBasis, validFrom, journalAbbrevation);
        }

        /// <summary>
        /// Copies the check model into package metadata types. A null model gives an empty
        /// SolmerenLegalBasis rather than null; absent sub-collections stay unset.
        /// </summary>
        public SolmerenLegalBasis GetZipxMetadata(LegalBasisFullCheckModel model)
        {
            SolmerenLegalBasis ret = new SolmerenLegalBasis();
            if (model.IsNotNull())
            {
                // The default text is copied unchanged, unlike act titles, which are passed
                // through the XML cleanup below.
                ret.DefaultLegalBasisText = model.DefaultLegalBasisText;

                // A null act list leaves LegalBasisActsTree unset, while an empty list gives an
                // empty collection; acts keep their source order.
                if (model.LegalBasisActsTree.IsNotNull())
                {
                    ret.LegalBasisActsTree = new SolmerenLegalBasisActs();
                    foreach(var act in model.LegalBasisActsTree)
                    {
                        // Only Title and ShortTitle go through
                        // ReplaceNewLinesAndStripNonValidXMLCharacters; the cleaned ShortTitle is
                        // later sent as shortTitle by DownloadSpartakusFile.
                        SolmerenLegalBasisAct solmerenAct = new SolmerenLegalBasisAct()
                        {
                            IsInternal = act.IsInternal,
                            Display = act.Display,
                            Title = act.Title.ReplaceNewLinesAndStripNonValidXMLCharacters(),
                            ShortTitle = act.ShortTitle.ReplaceNewLinesAndStripNonValidXMLCharacters(),
                            Status = act.Status,
                            SolmerenSipId = act.SolmerenSipId,
                            Link = act.Link,
                            RelationKind = act.RelationKind,
                            Type = act.Type,
                            Date = act.Date,
                        };
                        // Units are added to the act itself, which serves as the collection of its
                        // top-level units.
                        DrillUnits(solmerenAct, act.Units);
                        // Internal info is built only when the source has it and copies just the
                        // legislative body and number.
                        if (act.InternalActInfo.IsNotNull())
                        {
                            solmerenAct.InternalActInfo = new SolmerenLegalBasisActInternal()
                            {
                                LegislativeBody = act.InternalActInfo.LegislativeBody,
                                Number = act.InternalActInfo.Number,
                            };
                        }
                        // External info is copied only when its journal is present too; an
                        // external act without a journal gets no ExternalActInfo at all.
                        if (act.ExternalActInfo.IsNotNull() && act.ExternalActInfo.Journal.IsNotNull())
                        {
                            solmerenAct.ExternalActInfo = new SolmerenLegalBasisActExternal()
                            {
                                Journal = new SolmerenJournal()
                                {
                                    Number = act.ExternalActInfo.Journal.Number,
                                    Position = act.ExternalActInfo.Journal.Position,
                                    Type = act.ExternalActInfo.Journal.Type,
                                    Year = act.ExternalActInfo.Journal.Year
                                },
                                PrimaryLegalActSipSolmerenId = act.ExternalActInfo.PrimaryLegalActSipSolmerenId,
                                Status = act.ExternalActInfo.Status,
                                StatusDetails = act.ExternalActInfo.StatusDetails
                            };
                        }

                        // The act is added only after its units and its internal and external info
                        // are filled in.
                        ret.LegalBasisActsTree.Add(solmerenAct);
                    }
                }

                // Null fragments leave the property unset; otherwise every fragment is copied in
                // source order, including its preformatted journal strings.
                if (model.CorrectLegalBasisFragments.IsNotNull())
                {
                    ret.CorrectLegalBasisFragments = new SolmerenCorrectLegalBasisTextFragments();
                    foreach(var ftext in model.CorrectLegalBasisFragments)
                    {
                        SolmerenCorrectLegalBasisTextFragment textPart = new SolmerenCorrectLegalBasisTextFragment()
                        {
                            IsConsolidationText = ftext.IsConsolidationText,
                            Text = ftext.Text,
                            JournalReferencesString = ftext.JournalReferencesString,
                            LegalBasisJournalString = ftext.LegalBasisJournalString,
                            JournalLinkString = ftext.JournalLinkString,
                            FootnoteJournalString = ftext.FootnoteJournalString
                        };
                        // The journal object is created only when the source fragment has one, so
                        // LegalBasisJournal stays null otherwise.
                        if (ftext.LegalBasisJournal.IsNotNull()) 
                        {
                            textPart.LegalBasisJournal = new SolmerenJournal()
                            {
                                Number = ftext.LegalBasisJournal.Number,
                                Position = ftext.LegalBasisJournal.Position,
                                Type = ftext.LegalBasisJournal.Type,
                                Year = ftext.LegalBasisJournal.Year
                            };
                        }
                        // An empty but non-null reference list still gets an empty
                        // SolmerenJournals collection, so null and empty stay distinguishable in
                        // the output.
                        if (ftext.JournalReferences.IsNotNull())
                        {
                            // Created once per fragment before the references are added to it.
                            if (textPart.JournalReferences.IsNull())
                            {
                                textPart.JournalReferences = new SolmerenJournals();
                            }
                            // Each reference becomes a new SolmerenJournal with the same four
                            // fields as the other journal copies in this method.
                            foreach (var jref in ftext.JournalReferences)
                            {
                                textPart.JournalReferences.Add(new SolmerenJournal()
                                {
                                    Number = jref.Number,
                                    Position = jref.Position,
                                    Type = jref.Type,
                                    Year = jref.Year
                                });
                            }
                        }

                        // Fragments are added in source order, one output fragment per source
                        // fragment.
                        ret.CorrectLegalBasisFragments.Add(textPart);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies a unit tree recursively into the given container, keeping the nesting: each
        /// unit's children are added to that unit.
        /// </summary>
        private void DrillUnits(Solmeren.Zipx.Package.Properties.ZipxXmlBaseCollection<SolmerenLegalBasisUnit> container, List<LegalBasisUnitFullCheckModel> units)
        {
            // A null list adds nothing, which is also where recursion ends for leaf units.
            if(units.IsNotNull())
            {
                foreach(var u in units)
                {
                    // SolmerenSipId is copied here but may be replaced later from the first child
                    // when it is 0.
                    var unit = new SolmerenLegalBasisUnit()
                    {
                        Display = u.Display,
                        SolmerenSipId = u.SolmerenSipId,
                        Link = u.Link,
                        RelationKind = u.RelationKind,
                        IsGroupUnit = u.IsGroupUnit,
                        FullUnitMark = u.FullUnitMark,
                        UnitValue = u.UnitValue,
                        Status = u.Status,
                    };
                    // The SIP unit model is copied field by field and stays null when the source
                    // has none.
                    if (u.SipUnitModel.IsNotNull()) 
                    { 
                        unit.SipUnitModel = new SipLegalActUnit()
                        {
                            Identifier = u.SipUnitModel.Identifier,
                            IsCommonPart = u.SipUnitModel.IsCommonPart,
                            Status = u.SipUnitModel.Status,
                            ArticleUnit = u.SipUnitModel.ArticleUnit,
                            DoubleTiretUnit = u.SipUnitModel.DoubleTiretUnit,
                            EditorialTitle = u.SipUnitModel.EditorialTitle,
                            FromRange = u.SipUnitModel.FromRange,
                            LetterUnit = u.SipUnitModel.LetterUnit,
                            ParagraphUnit = u.SipUnitModel.ParagraphUnit,
                            PointUnit = u.SipUnitModel.PointUnit,
                            StatusDetails = u.SipUnitModel.StatusDetails,
                            SubParagraphUnit = u.SipUnitModel.SubParagraphUnit,
                            TiretUnit = u.SipUnitModel.TiretUnit,
                        };
                    }
                    // Package holds acts with the same units, DecisionPackage holds decisions
                    // concerning the unit; the Type field records which one it is.
                    if (u.Package.IsNotNull())
                    {
                        // LegalActs comes from GetSolmerenSimilarLegalActs, which returns an empty
                        // collection when the source list is null.
                        unit.Package = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = u.Package.ArticleId,
                            ArticleNumber = u.Package.ArticleNumber,
                            JournalName = u.Package.JournalName,
                            LegalActBaseId = u.Package.LegalActBaseId,
                            LegalActBaseTitle = u.Package.LegalActBaseTitle,
                            LegalActs = GetSolmerenSimilarLegalActs(u.Package.LegalActs),
                            Publisher = u.Package.Publisher,
                            Symbol = u.Package.Symbol,
                            TotalCount = u.Package.TotalCount,
                            Url = u.Package.Url,
                            Type = SimilarLegalActUnitType.SameUnits
                        };
                    }
                    // Same mapping as Package but tagged as decisions concerning the unit, so a
                    // unit can carry both packages at once.
                    if (u.DecisionPackage.IsNotNull())
                    {
                        unit.DecisionPackage = new SolmerenSimilarLegalActUnit()
                        {
                            ArticleId = u.DecisionPackage.ArticleId,
                            ArticleNumber = u.DecisionPackage.ArticleNumber,
                            JournalName = u.DecisionPackage.JournalName,
                            LegalActBaseId = u.DecisionPackage.LegalActBaseId,
                            LegalActBaseTitle = u.DecisionPackage.LegalActBaseTitle,
                            LegalActs = GetSolmerenSimilarLegalActs(u.DecisionPackage.LegalActs),
                            Publisher = u.DecisionPackage.Publisher,
                            Symbol = u.DecisionPackage.Symbol,
                            TotalCount = u.DecisionPackage.TotalCount,
                            Url = u.DecisionPackage.Url,
                            Type = SimilarLegalActUnitType.DecisionsConcerningUnit
                        };
                    }
                    
                    // Added before its children are processed, so the parent comes before its
                    // children in document order.
                    container.Add(unit);

                    // Children are handled only when the list is non-null; an empty list adds
                    // nothing and leaves the id unchanged, because FirstOrDefault gives null.
                    if (u.Units.IsNotNull())
                    {
                        // Null for an empty list, in which case the id check below is skipped.
                        var firstUnit = u.Units.FirstOrDefault();
                        // A group unit without its own id takes the id of its first child.
                        // Example: a unit with id 0 whose first child has id 1234 gets 1234. Only
                        // the first child is checked, even if a later one has an id.
                        if(unit.SolmerenSipId == 0 && firstUnit.IsNotNull() && firstUnit.SolmerenSipId != 0)
                        {
                            unit.SolmerenSipId = firstUnit.SolmerenSipId;
                        }
                        // The new unit is passed as the container, which works because
                        // SolmerenLegalBasisUnit is itself a collection of units; nesting depth
                        // equals the source tree depth.
                        DrillUnits(unit, u.Units);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns a collection, empty when the model is null; Mark, Publication and
        /// Relations stay null when missing in the source.
        /// </summary>
        private SolmerenSimilarLegalActs GetSolmerenSimilarLegalActs(IList<LegalAct> model)
        {
            // Created before the null check, so callers get a collection to assign even when the
            // source list is null.
            SolmerenSimilarLegalActs ret = new SolmerenSimilarLegalActs();
            if (model.IsNotNull())
            {
                foreach(var act in model)
                {
                    // Id is stored as its string form; PublicationText and DecisionRelationText
                    // are computed by calls on the source act rather than copied.
                    SolmerenSimilarLegalAct item = new SolmerenSimilarLegalAct()
                    {
                        Id = act.Id.ToString(),
                        AdditionalUnitNumber = act.AdditionalUnitNumber,
                        PublicationText = act.GetPublicationText(),
                        DecisionRelationText = act.GetDecisionRelationText(),
                        Mark = !act.Mark.IsNotNull()?null:new SolmerenSimilarLegalActMark()
                        {
                            Date = act.Mark.Date,
                            LegislativeBodyGenitive = act.Mark.LegislativeBodyGenitive,
                            LegislativeBodyNominative = act.Mark.LegislativeBodyNominative,
                            Number = act.Mark.Number,
                            Title = act.Mark.Title,
                            Type = act.Mark.Type
                        },
                        Publication = !act.Publication.IsNotNull() ? null : new SolmerenSimilarLegalActPublication()
                        {
                            Date = act.Publication.Date,
                            JournalNumber = act.Publication.JournalNumber,
                            Position = act.Publication.Position,
                            Symbol = act.Publication.Symbol,
                            Year = act.Publication.Year
                        }
                    };
                    // Relations stay null when the source has none; an empty source list gives an
                    // empty collection.
                    if (act.Relations.IsNotNull())
                    {
                        item.Relations = new SolmerenSimilarLegalActRelations();
                        foreach(var rel in act.Relations)
                        {
                            item.Relations.Add(new SolmerenSimilarLegalActRelation()
                            {
                                MasterId = rel.MasterId,
                                RelationId = rel.RelationId,
                                RelationType = rel.RelationType,
                                SlaveId = rel.SlaveId,
                                Title = rel.Title,
                                LegalActMark = !rel.LegalActMark.IsNotNull() ? null : new SolmerenSimilarLegalActMark()
                                {
                                    Date = rel.LegalActMark.Date,
                                    LegislativeBodyGenitive = rel.LegalActMark.LegislativeBodyGenitive,
                                    LegislativeBodyNominative = rel.LegalActMark.LegislativeBodyNominative,
                                    Title = rel.LegalActMark.Title,
                                    Number = rel.LegalActMark.Number,
                                    Type = rel.LegalActMark.Type
                                },
                                Publication = !rel.Publication.IsNotNull() ? null : new SolmerenSimilarLegalActPublication()
                                {
                                    Date = rel.Publication.Date,
                                    JournalNumber = rel.Publication.JournalNumber,
                                    Position = rel.Publication.Position,
                                    Symbol = rel.Publication.Symbol,
                                    Year = rel.Publication.Year
                                },
                            });
                        }
                    }
                    // Acts are added in source order, with no filtering on Mark or Publication.
                    ret.Add(item);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns null for a null model; otherwise the unit carries the given type.
        /// </summary>
        private SolmerenSimilarLegalActUnit GetSolmerenSimilarLegalActUnit(XmlPackageModel model, SimilarLegalActUnitType type)
        {
            
            // Copies the same fields as the Package blocks in DrillUnits, with the type passed in
            // by the caller.
            if (model.IsNotNull())
            {
                SolmerenSimilarLegalActUnit ret = new SolmerenSimilarLegalActUnit
                {
                    ArticleId = model.ArticleId,
                    LegalActBaseId = model.LegalActBaseId,
                    Publisher = model.Publisher,
                    JournalName = model.JournalName,
                    LegalActBaseTitle = model.LegalActBaseTitle,
                    Symbol = model.Symbol,
                    Url = model.Url,
                    TotalCount = model.TotalCount,
                    Type = type,
                    ArticleNumber = model.ArticleNumber,
                    LegalActs = GetSolmerenSimilarLegalActs(model.LegalActs)
                };


                return ret;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the download fails or when no returned act has a Mark, so an empty or
        /// markless answer counts as nothing found.
        /// </summary>
        public async Task<SolmerenSimilarLegalActUnit> GetSimilarLegalActs(SolmerenLegalBasisAct legalAct, string acticleNum, string symbol, MetaFileSize size = MetaFileSize.Size50)
        {
            // A null legalAct does not throw here: its ShortTitle is read inside the download's
            // try block, so the exception is logged there and null comes back.
            var fl = await DownloadSpartakusFile(legalAct, acticleNum, symbol, size);

            // Only a file written by this download is read, because a failed download returns null
            // instead of a path, even when an older file with the same name exists.
            if (fl.FileExistsAndIsNotEmpty())
            {
                // A new reader is created per call, and Initialize must run before GetPackageData.
                IXmlReader reader = XmlReaderController.CreateReader();
                reader.Initialize(fl);
                XmlPackageModel model = reader.GetPackageData();

                // LegalActs is assumed non-null once the model exists; a null list would throw
                // here.
                if (model.IsNotNull() && model.LegalActs.Count > 0)
                {
                    // The Mark filter only decides whether anything is returned; the whole model,
                    // including acts without a Mark, is passed on to the mapping.
                    var q = model.LegalActs.Where(x => x.Mark.IsNotNull());
                    if(q.Count() > 0)
                    {
                        // Tagged SameUnits, the same type DrillUnits gives to a unit's Package.
                        return GetSolmerenSimilarLegalActUnit(model, SimilarLegalActUnitType.SameUnits);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetSimilarLegalActs there is no Mark filter, so any non-empty act list gives a
        /// result.
        /// </summary>
        public async Task<SolmerenSimilarLegalActUnit> GetDecisions(SolmerenLegalBasisAct legalAct, string acticleNum, string symbol)
        {
            // Decisions always use the Special size, unlike similar acts which take the caller's
            // size.
            var fl = await DownloadSpartakusFile(legalAct, acticleNum, symbol, MetaFileSize.Special);

            if (fl.FileExistsAndIsNotEmpty())
            {
                IXmlReader reader = XmlReaderController.CreateReader();
                reader.Initialize(fl);
                XmlPackageModel model = reader.GetPackageData();

                // Same assumption as in GetSimilarLegalActs: a model with a null LegalActs list
                // would throw here.
                if (model.IsNotNull() && model.LegalActs.Count > 0)
                {
                    // Tagged DecisionsConcerningUnit, matching DecisionPackage in DrillUnits.
                    return GetSolmerenSimilarLegalActUnit(model, SimilarLegalActUnitType.DecisionsConcerningUnit);
                }
            }
            return null;
        }

        /// <summary>
        /// Posts the request as JSON and saves the response bytes in the temp directory. Returns
        /// the file path, or null on a non-success status or any exception.
        /// </summary>
        private async Task<string> DownloadSpartakusFile(SolmerenLegalBasisAct legalAct, string articleNum, string symbol, MetaFileSize size)
        {
            // Declared outside the try block so the catch block can include the address in its log
            // message.
            string uriDownload = string.Empty;
            try
            {
                // The short title identifies the act in the request body; the act's PublishNumber
                // is used only in the file name.
                string innerLink = legalAct.ShortTitle;

                /* Nowe rozwiązanie w oparciu o webapi spartakus */
                var data = new
                {
                    symbol = symbol,
                    shortTitle = innerLink,
                    unit = articleNum,
                    size = size.ToString(),
                };
                // Every download posts to this single Package endpoint; symbol, unit and size
                // travel in the JSON body.
                uriDownload = $"http://legalacts.example/api/Package";
                // The file name is built from symbol, publication number, unit and size, so the
                // same request writes over the same file.
                var destPath = System.IO.Path.Combine(ConfigFileController.TempDirectory, $"{symbol}.{legalAct.PublishNumber}.{articleNum}.{size.ToString()}.xml");
                // A new client is created for each download and disposed when the using block
                // ends.
                using (HttpClient client = new HttpClient())
                {
                    // This header is sent with every request, along with the JSON body.
                    client.DefaultRequestHeaders.Add("clientName", "legislator");
                    // The anonymous object serializes with its lowercase property names, and size
                    // is sent as the enum member name, for example "Size50" or "Special".
                    HttpContent httpContent = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                    // Transport failures throw here and are handled by the catch block, so they
                    // never reach the status check.
                    var response = await client.PostAsync(uriDownload, httpContent);
                    if (response.IsSuccessStatusCode)
                    {
                        // The whole body is read into memory and written in one step, replacing
                        // any earlier file at the same path.
                        var buff = await response.Content.ReadAsByteArrayAsync();
                        System.IO.File.WriteAllBytes(destPath, buff);
                    }
                    else 
                    {
                        // The response body is read as text only so it can go into the log
                        // message.
                        string infotext = await response.Content.ReadAsStringAsync();
                        LogFileController.Log($"Nie udało się pobrać paczki ze modułu 'Akty na biurko'. Info: {infotext}");
                        // Null tells callers that nothing was downloaded; the error body has
                        // already gone to the log.
                        destPath = null;
                    }
                }
                // Either the saved file path or null after a non-success status.
                return destPath;
            }
            catch(Exception ex)
            {
                // A WebException with no response means nothing came back, so only the address is
                // logged.
                if (ex is WebException && (ex as WebException).Response.IsNull())
                {
                    LogFileController.LogException(new Exception("Nie znaleziono pliku pod adresem: " + uriDownload), null);
                }
                else if (!(ex is WebException) || !(ex as WebException).Response.IsNotNull() || !((ex as WebException).Response is HttpWebResponse) || ((ex as WebException).Response as HttpWebResponse).StatusCode != HttpStatusCode.NotFound)
                {
                    LogFileController.LogException(ex, null);
                }
                // All exception paths end here, so callers cannot tell a silent 404 from a logged
                // failure; both give null.
                return null;
            }
        }

        public void Dispose()
        {
        }
    }
}
