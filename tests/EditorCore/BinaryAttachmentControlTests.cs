using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Core.Controls;
using Xunit;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Tests.EditorCore
{
    /// <summary>
    /// The tab of a binary attachment added in tracking-changes mode: it offers acceptance and rejection as the
    /// configuration file sets them (fixed, or by acceptance type), and only to the document's author when the
    /// author alone may decide.
    /// </summary>
    [Collection("ConfigFile")]
    public class BinaryAttachmentControlTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "binatt-" + Guid.NewGuid().ToString("N"));
        private readonly IConfigFileControllerSingleton configController;

        public BinaryAttachmentControlTests()
        {
            Assert.True(Tests.LegislatorConfiguration.ConfigurationControllersTests.registered.Value);
            Directory.CreateDirectory(dir);
            VelvenexConfigFile.CustomDirectory = dir;
            VelvenexConfigFile.DEFAULT_FILE_NAME = ChooseConfigurationItem.Legislator.FileName;
            configController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            configController.LoadConfigFile(null, true);
            configController.ConfigFile.EditorSettings.UserName = "Anna Kowalska";
        }

        public void Dispose()
        {
            configController.ConfigFile.EditorSettings.UserName = null;
            configController.ConfigFile.EditorSettings.AcceptanceTypes.Clear();
            configController.ConfigFile.EditorSettings.AcceptanceTypes.Disabled = true;
            VelvenexConfigFile.CustomDirectory = null;
            VelvenexConfigFile.DEFAULT_FILE_NAME = "VELVENEX.Data.conf";
            try { Directory.Delete(dir, true); } catch { }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static BinaryAttachmentControl Open(Form form, UnitTrackingChangesStrategy strategy, string author)
        {
            var conf = new ZipxConfiguration { Mark = new Solmeren.Zipx.Package.Properties.MarkElements.Mark { TrackingChangesMode = true } };
            conf.UnitTrackingChanges.Strategy = strategy;
            conf.UnitTrackingChanges.Author = author;
            var relation = new InternalRelation { Id = "z1", Number = "1", FileName = "Zalacznik1.pdf", RelationType = InternalRelationType.AttachmentBinary, AddedInTrackingChangesMode = true, UserWhoAddAnAttachment = "Bogdan Nowak" };
            var control = new BinaryAttachmentControl(Path.Combine(Path.GetTempPath(), "akt.zipx"), relation,
                DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>(), conf) { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            return control;
        }

        [Fact]
        public void AnAttachmentAddedInTrackingModeIsAcceptedOrRejectedAsTheConfigurationSets()
        {
            using (var form = new Form())
            {
                // acceptance types disabled (the default): one click accepts, rejecting asks for a cause
                var control = Open(form, UnitTrackingChangesStrategy.AllUsers, null);
                form.Show();
                AcceptanceTypeData accepted = null, rejected = null;
                control.AcceptChanges += (s, e) => accepted = e;
                control.RejectChanges += (s, e) => rejected = e;
                Field<DropDownButton>(control, "btnAcceptChanges").PerformClick();
                Field<DropDownButton>(control, "btnRejectChanges").PerformClick();
                Assert.Equal(UnitTrackingChangeStatus.Accepted, accepted.Kind);
                Assert.False(accepted.CauseRequired);
                Assert.Equal(UnitTrackingChangeStatus.Rejected, rejected.Kind);
                Assert.True(rejected.CauseRequired);

                // only the author may decide: the other users get no buttons
                var notAuthor = Open(form, UnitTrackingChangesStrategy.AuthorOnly, "Bogdan Nowak");
                Assert.False(Field<DropDownButton>(notAuthor, "btnAcceptChanges").Visible);
                Assert.True(Field<DropDownButton>(control, "btnAcceptChanges").Visible);
            }

            // acceptance types set in the configuration file: one menu item each, handing on its type
            var types = configController.ConfigFile.EditorSettings.AcceptanceTypes;
            types.Disabled = false;
            types.Add(new AcceptanceTypeData { Name = "Akceptacja z uwagami", Kind = UnitTrackingChangeStatus.Accepted });
            types.Add(new AcceptanceTypeData { Name = "Odrzucenie merytoryczne", Kind = UnitTrackingChangeStatus.Rejected, CauseRequired = true });
            configController.Save();
            configController.LoadConfigFile(configController.ConfigFile.FilePath);
            using (var form = new Form())
            {
                var control = Open(form, UnitTrackingChangesStrategy.AuthorOnly, configController.ConfigFile.EditorSettings.GetTrackingChangesUserName(true));
                form.Show();
                AcceptanceTypeData rejected = null;
                control.RejectChanges += (s, e) => rejected = e;
                var menu = Field<PopupMenu>(control, "rejectPopupMenu");
                Assert.Equal(new[] { "Odrzucenie merytoryczne" }, menu.ItemLinks.Cast<BarItemLink>().Select(x => x.Item.Caption));
                menu.ItemLinks[0].Item.PerformClick();
                Assert.Equal("Odrzucenie merytoryczne", rejected.Name);
                Assert.True(rejected.CauseRequired);
            }
        }
    }
}
