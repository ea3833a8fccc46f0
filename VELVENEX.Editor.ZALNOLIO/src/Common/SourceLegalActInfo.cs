/*
 * Describes one source legal act used in an amendment: its preview, local file path, the mark read
 * from it, attachment details and a set of table-of-contents elements excluded by unit id. The
 * constructor gets the message-box controller from the dependency-injection container and reaches
 * the log and config controllers through it, so that container must be set up before any instance
 * is created. LegislativeBody is resolved lazily and cached. It looks first in the configured
 * legislative bodies by the act's body name, then in the mark's title section, and in that second
 * case it also adds the body to the configuration and saves it.
 */
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.Services.DALDADOR.LegalActsService;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using System;
using System.Collections.Generic;
using CommonShared.Extensions;
using DALDADOR.Common.LegalActs;
using Solmeren.Zipx.Package.Properties.MarkElements;
using ILegalActTitle = DALDADOR.Common.LegalActs.LegalActSections.ILegalActMarkReadOnlySection;
using ILegislativeBody = DALDADOR.Common.LegalActs.Model.LegalActSectionLegislativeBody;

namespace VELVENEX.Editor.ZALNOLIO.Common
{
    public class SourceLegalActInfo
    {
        #region protected ILogFileControllerSingleton LogFileController { get; private set; }
        protected ILogFileControllerSingleton LogFileController
        {
            get;
            private set;
        }
        #endregion

        #region protected IConfigFileControllerSingleton ConfigFileController { get; private set; }
        protected IConfigFileControllerSingleton ConfigFileController
        {
            get;
            private set;
        }
        #endregion

        #region protected IMessageBoxControllerSingleton MessageBoxController { get; private set; }
        protected IMessageBoxControllerSingleton MessageBoxController
        {
            get;
            private set;
        }
        #endregion

        #region public LegalActPreview LegalAct { get; set; }
        public LegalActPreview LegalAct
        {
            get;
            set;
        }
        #endregion

        #region public MarkLegislativeBody LegislativeBody { get; }
        /// <summary>
        /// Once m_LegislativeBodyItem holds a value both lookups are skipped, so later changes to
        /// LegalAct or SollalorMark do not change the result; returns null when LegalAct is null or
        /// neither lookup finds a match.
        /// </summary>
        public MarkLegislativeBody LegislativeBody
        {
            get
            {
                if (m_LegislativeBodyItem.IsNull() && LegalAct.IsNotNull())
                {
                    // First lookup: LegalAct.LegislativeBodyName is matched against the configured
                    // bodies through GetByName.
                    var item = ConfigFileController.ConfigFile.LegislativeBodies.GetByName(LegalAct.LegislativeBodyName);

                    if (item.IsNotNull())
                    {
                        m_LegislativeBodyItem = new MarkLegislativeBody()
                        {
                            Nominative = item.NameNominative,
                            Genetive = item.NameGenitive,
                        };
                    }
                }

                // The second lookup runs only when the configuration had no match and the act
                // names a body; it uses the mark's body only when its Name equals
                // LegalAct.LegislativeBodyName exactly.
                if (m_LegislativeBodyItem.IsNull() && LegalAct.IsNotNull() && LegalAct.LegislativeBodyName.IsNotNullOrEmpty())
                {
                    // Any exception in this block is caught and the property returns null.
                    // Examples are SollalorMark being null or its Mark not being an ILegalActTitle.
                    try
                    {
                        ILegislativeBody legislativeBody = ((ILegalActTitle)SollalorMark.Mark).LegislativeBody;

                        if (legislativeBody.IsNotNull() && LegalAct.LegislativeBodyName == legislativeBody.Name)
                        {
                            m_LegislativeBodyItem = new MarkLegislativeBody()
                            {
                                Genetive = legislativeBody.NameInGenetive,
                                Nominative = legislativeBody.Name
                            };

                            // Registering the body means the first lookup finds it on later
                            // instances, so reading this property can write the configuration
                            // file.
                            ConfigFileController.ConfigFile.LegislativeBodies.Add(new Legislator.Configuration.Models.LegislativeBodyData(null)
                            {
                                NameNominative = legislativeBody.Name,
                                NameGenitive = legislativeBody.NameInGenetive,
                                IsBelongToUs = true,
                                IsDefault = false
                            });

                            ConfigFileController.Save();
                        }
                    }
                    catch
                    {

                    }
                }

                return m_LegislativeBodyItem;
            }
        }
        /// <summary>
        /// Cache for LegislativeBody; it is set only inside that getter and is never cleared.
        /// </summary>
        private MarkLegislativeBody m_LegislativeBodyItem;
        #endregion

        #region public string Title { get; }
        public string Title
        {
            get
            {
                // Returns an empty string, not null, when no act is set.
                if (LegalAct.IsNotNull())
                {
                    return LegalAct.FullTitle;
                }

                return string.Empty;
            }
        }
        #endregion

        #region public bool IsDefault { get; set; }
        public bool IsDefault
        {
            get;
            set;
        }
        #endregion

        #region public string LocalFilePath { get; set; }
        public string LocalFilePath
        {
            get;
            set;
        }
        #endregion

        #region public ILegalActMarkReadOnly SollalorMark { get; set; }
        public ILegalActMarkReadOnly SollalorMark
        {
            get;
            set;
        }
        #endregion

        #region public IEnumerable<TableOfContentTreeElement> Exceptions { get ;}
        public IEnumerable<TableOfContentTreeElement> Exceptions
        {
            get
            {
                // Exposes the list read-only; entries are added only through AddException and
                // removed only through ClearExceptions.
                return exceptions;
            }
        }
        private List<TableOfContentTreeElement> exceptions;
        #endregion

        #region public bool AttachmentChange { get; set; }
        public bool AttachmentChange
        {
            get;
            set;
        }
        #endregion

        #region public string AttachmentNumber { get; set; }
        public string AttachmentNumber
        {
            get;
            set;
        }
        #endregion

        #region public string AttachmentId { get; set; }
        public string AttachmentId
        {
            get;
            set;
        }
        #endregion

        #region internal TableOfContentControl Control { get; set; }
        internal TableOfContentControl Control
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        public SourceLegalActInfo()
        {
            LocalFilePath = string.Empty;
            IsDefault = false;
            LegalAct = null;
            SollalorMark = null;
            exceptions = new List<TableOfContentTreeElement>();
            AttachmentChange = false;
            AttachmentNumber = null;
            AttachmentId = null;

            // Order matters: LogFileController is read from MessageBoxController and
            // ConfigFileController from LogFileController, so each must be assigned before the
            // next.
            MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
        }
        #endregion

        #region public void AddException(TableOfContentTreeElement e)
        /// <summary>
        /// Adds e only when no element already in the list has the same UnitId, so a second element
        /// with a known unit id is ignored; the check is a linear scan over the list.
        /// </summary>
        public void AddException(TableOfContentTreeElement e)
        {
            bool exists = false;

            foreach (var element in exceptions)
            {
                if (e.UnitId == element.UnitId)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                exceptions.Add(e);
            }
        }
        #endregion

        #region public void ClearExceptions()
        /// <summary>
        /// Forgets the excluded elements and the tree control they were chosen in.
        /// </summary>
        public void ClearExceptions()
        {
            exceptions.Clear();
            Control = null;
        }
        #endregion
    }
}
