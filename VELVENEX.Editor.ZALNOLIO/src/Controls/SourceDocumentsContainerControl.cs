/*
 * Shows a navigation pane with one group per working-folder item of an amendment package
 * configuration, each group hosting a SourceDocumentControl for that item. The public constructor
 * removes the designer's placeholder groups and builds the real ones. It captions each group from
 * the item's publication address or, failing that, from the act type, number, body and date. It
 * relays every child control event through this container's events of the same name. The adding,
 * changing, title and repeal events are wrapped to also carry the child's selected element and
 * folder item. The Show…Preview methods act on whichever group is active.
 */
using Solmeren.Common.Interfeces;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using DevExpress.XtraNavBar;
using VELVENEX.Editor.Common;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommonShared.Extensions;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.ZALNOLIO.Properties;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Controls
{
    public partial class SourceDocumentsContainerControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region public IZipxConfiguration ZipxConf { get; private set; }
        /// <summary>
        /// Kept as passed to the constructor and also handed to every child SourceDocumentControl.
        /// </summary>
        public IZipxConfiguration ZipxConf
        {
            get;
            private set;
        }
        #endregion

        #region public string FileName { get; private set; }
        public string FileName
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        private SourceDocumentsContainerControl()
            : base()
        {
            // Builds the designer layout; the public constructor chains here first and then
            // replaces the designer's groups.
            InitializeComponent();
        }

        public SourceDocumentsContainerControl(IZipxConfiguration conf, string fileName)
            : this()
        {
            ZipxConf = conf;
            FileName = fileName;

            // Drops the placeholder groups made by InitializeComponent; with a null or empty
            // WorkingFolder the pane is left with no groups at all.
            navBarControl.Groups.Clear();

            if (conf.WorkingFolder.IsNotNull() && conf.WorkingFolder.Count > 0)
            {
                foreach (AmendmentWorkingFolderItem item in conf.WorkingFolder)
                {
                    var navGroup = navBarControl.Groups.Add();
                    // ControlContainer style gives each group a panel, which hosts the child
                    // control below and is searched later by getSelectedSourceDocumentControl.
                    navGroup.GroupStyle = NavBarGroupStyle.ControlContainer;
                    navGroup.SmallImage = Resources.forcetesting_16x16;

                    // The publication address is used only when it exists, its Position is nonzero
                    // and its Year is not 1900; any other item gets a caption built from its act
                    // fields.
                    if (item.PublicationAddress.IsNotNull() && item.PublicationAddress.Position != 0 && item.PublicationAddress.Year != 1900)
                    {
                        navGroup.Caption = item.PublicationAddress.ToString();
                    }
                    else
                    {
                        // Each missing part is skipped. For example, type description D, number "
                        // 5 " and a body with genitive G give "D Nr 5 G", followed by a space and
                        // GetDateName's text when the date is not empty.
                        var caption = item.LegalActType.GetDescription();

                        if (item.LegalActNumber.IsNotNullOrEmpty())
                        {
                            caption = caption + " Nr " + item.LegalActNumber.Trim();
                        }

                        if (item.LegislativeBody.IsNotNull())
                        {
                            caption = caption + " " + item.LegislativeBody.Genetive;
                        }

                        if (item.LegalActDate.IsNotEmpty())
                        {
                            caption = caption + " " + item.LegalActDate.GetDateName("z dnia");
                        }

                        navGroup.Caption = caption;
                    }

                    // The child gets the same configuration and file name plus the item's Id, and
                    // its Text mirrors the group caption.
                    var control = new SourceDocumentControl(conf, item.Id, fileName)
                    {
                        Dock = System.Windows.Forms.DockStyle.Fill,
                        Text = navGroup.Caption
                    };

                    // Subscribers are checked when the child raises the event, so handlers
                    // attached after construction still receive it. For adding and changing, the
                    // child's own event argument is passed on as the change type, next to its
                    // SelectedItem and FolderItem.
                    control.AddingButtonClicked += (sender, e) =>
                    {
                        var childControl = sender as SourceDocumentControl;

                        if (AddingButtonClicked.IsNotNull())
                        {
                            AddingButtonClicked(sender, new Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem, AmendmentChangeType>(childControl.SelectedItem, childControl.FolderItem, e));
                        }
                    };
                    control.ChangeButtonClicked += (sender, e) =>
                    {
                        var childControl = sender as SourceDocumentControl;

                        if (ChangeButtonClicked.IsNotNull())
                        {
                            ChangeButtonClicked(sender, new Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem, AmendmentChangeType>(childControl.SelectedItem, childControl.FolderItem, e));
                        }
                    };
                    control.ChangeTitleButtonClicked += (sender, e) =>
                    {
                        var childControl = sender as SourceDocumentControl;

                        if (ChangeTitleButtonClicked.IsNotNull())
                        {
                            // Unlike the other wrapped events, this one passes null instead of the
                            // child's SelectedItem and carries only its FolderItem.
                            ChangeTitleButtonClicked(sender, new Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem>(null, childControl.FolderItem));
                        }
                    };
                    control.RepealButtonClicked += (sender, e) =>
                    {
                        var childControl = sender as SourceDocumentControl;

                        if (RepealButtonClicked.IsNotNull())
                        {
                            RepealButtonClicked(sender, new Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem>(childControl.SelectedItem, childControl.FolderItem));
                        }
                    };
                    // This event and the ones after it are forwarded with their arguments
                    // unchanged and the child as sender, so subscribers can tell which document
                    // raised them.
                    control.PreviewButtonClicked += (sender, e) =>
                    {
                        if (PreviewButtonClicked.IsNotNull())
                        {
                            PreviewButtonClicked(sender, e);
                        }
                    };
                    control.Process += (sender, e) =>
                    {
                        if (Process.IsNotNull())
                        {
                            Process(sender, e);
                        }
                    };
                    control.ProcessEnd += (sender, e) =>
                    {
                        if (ProcessEnd.IsNotNull())
                        {
                            ProcessEnd(sender, e);
                        }
                    };
                    control.UnifiedPreviewButtonClicked += (sender, e) =>
                    {
                        if (UnifiedPreviewButtonClicked.IsNotNull())
                        {
                            UnifiedPreviewButtonClicked(sender, e);
                        }
                    };
                    control.ComparativePreviewButtonClicked += (sender, e) =>
                    {
                        if (ComparativePreviewButtonClicked.IsNotNull())
                        {
                            ComparativePreviewButtonClicked(sender, e);
                        }
                    };
                    control.ComparativeShortPreviewButtonClicked += (sender, e) =>
                    {
                        if (ComparativeShortPreviewButtonClicked.IsNotNull())
                        {
                            ComparativeShortPreviewButtonClicked(sender, e);
                        }
                    };
                    control.OrginFileButtonClicked += (sender, e) =>
                    {
                        if(OrginFileButtonClicked.IsNotNull())
                        {
                            OrginFileButtonClicked(sender, e);
                        }
                    };
                    control.SortAndGroupChangesButtonClicked += (sender, e) =>
                    {
                        if (SortAndGroupChangesButtonClicked.IsNotNull())
                        {
                            SortAndGroupChangesButtonClicked(sender, e);
                        }
                    };

                    // Hosting the child in the group's container is what lets
                    // getSelectedSourceDocumentControl find it when that group is active.
                    navGroup.ControlContainer.Controls.Add(control);
                }
            }
        }

        public void ShowSourceDocumentPreview()
        {
            // Each Show…Preview method does nothing when getSelectedSourceDocumentControl returns
            // null.
            var control = getSelectedSourceDocumentControl();

            if (control.IsNotNull())
            {
                control.ShowSourcePreview();
            }
        }

        public void ShowUnifiedDocumentPreview()
        {
            var control = getSelectedSourceDocumentControl();

            if (control.IsNotNull())
            {
                control.ShowUnifiedPreview();
            }
        }
        public void ShowComparativeDocumentPreview()
        {
            var control = getSelectedSourceDocumentControl();

            if (control.IsNotNull())
            {
                control.ShowComparativePreview();
            }
        }
        public void ShowComparativeShortDocumentPreview()
        {
            var control = getSelectedSourceDocumentControl();

            if (control.IsNotNull())
            {
                control.ShowShortComparativePreview();
            }
        }

        private SourceDocumentControl getSelectedSourceDocumentControl()
        {
            // Returns null when no group is active or the active group has no container; otherwise
            // it looks only inside the active group's container.
            if (navBarControl.ActiveGroup.IsNotNull() && navBarControl.ActiveGroup.ControlContainer.IsNotNull())
            {
                return navBarControl.ActiveGroup.ControlContainer.GetControl<SourceDocumentControl>();
            }

            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Handlers receive the child SourceDocumentControl as sender, not this container.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem, AmendmentChangeType>> AddingButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem, AmendmentChangeType>> ChangeButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem>> ChangeTitleButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<TableOfContentTreeElement, AmendmentWorkingFolderItem>> RepealButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, ExportSaveFormat>> PreviewButtonClicked;
        /// <summary>
        /// Process and ProcessEnd pass progress messages and the end signal from any child through
        /// unchanged.
        /// </summary>
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> Process;
        public event EventHandler ProcessEnd;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, ExportSaveFormat>> UnifiedPreviewButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, ExportSaveFormat>> ComparativePreviewButtonClicked;
        public event EventHandler<Solmeren.CommonClasses.EventArgs<string, ExportSaveFormat>> ComparativeShortPreviewButtonClicked;
        public event EventHandler OrginFileButtonClicked;
        public event EventHandler SortAndGroupChangesButtonClicked;
        #endregion
    }
}
