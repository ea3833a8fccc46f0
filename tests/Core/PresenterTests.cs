/*
 * Drives the list and edit presenters of a dictionary entity through fake views, which record what
 * the presenter asks of them and raise the view's events when a test calls them. Each test stores
 * rows through its own UiCountryService, each with a fresh UnitOfWork. It then builds a presenter
 * over a fake view and fires events such as Load, Delete, Select, Open, PressSubmit or Closing.
 * Last, it checks the fake's recorded fields and the store, read back through yet another service.
 * The presenters are not kept in variables: they take part only through the handlers they attach
 * to the view. So a presenter must be built before the first event, because the fakes raise their
 * events without a null check. The class shares the "Core store" collection with the repository
 * tests, so the two never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Solmeren.CommonClasses;
using Solmeren.Core.DictionaryFramework;
using Solmeren.Core.RepositoryFramework;
using Solmeren.Core.UI;
using Solmeren.Core.UI.Views;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Dictionary entity whose Validate refuses a null or empty Name with a ValidationException;
    /// the edit tests expect exactly this message in the view's validation error. Name and Index
    /// come from the base class.
    /// </summary>
    public class UiCountry : XPDictionaryObject<UiCountry>
    {
        public UiCountry(Session session) : base(session) { }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(Name))
                throw new ValidationException("Podaj nazwę");
        }
    }

    /// <summary>
    /// Each service opens its own UnitOfWork in the constructor, so two services never share loaded
    /// objects, and a write is only visible to another service after a commit.
    /// </summary>
    public class UiCountryService : DictionaryServiceBase<UiCountry>
    {
        public UiCountryService() : base(new UnitOfWork()) { }

        /// <summary>
        /// New entities are created in this service's Session, so this service's unit of work is
        /// the one that later saves them.
        /// </summary>
        public override UiCountry GetNewEntity()
        {
            return new UiCountry(Session);
        }
    }

    /// <summary>
    /// Records instead of displaying. Shown keeps the last list the presenter set, and Messages
    /// keeps each message prefixed with its kind. Confirm and EditResult are the scripted answers
    /// the presenter receives.
    /// </summary>
    public class FakeListView : IEntitiesFormView<UiCountry>
    {
        /// <summary>
        /// Stays null until the presenter first sets Entities, which lets the Select test tell
        /// "never loaded" from "loaded empty".
        /// </summary>
        public List<UiCountry> Shown;
        public List<string> Messages = new List<string>();
        public bool Confirm = true;
        public EditFormResult EditResult = EditFormResult.Ignore;
        public int EditFormsOpened;

        /// <summary>
        /// ToList copies the sequence once, so later asserts look at what was handed over at that
        /// moment rather than enumerating the presenter's source again.
        /// </summary>
        public IEnumerable<UiCountry> Entities { set { Shown = value.ToList(); } }
        public event EventHandler<EventArgs> LoadEntities;
        public event EventHandler<EventArgs<UiCountry>> DeleteEntity;
        public event EventHandler<EventArgs<UiCountry>> SelectEntity;
        public void ShowErrorMessage(string message) { Messages.Add("error: " + message); }
        public void ShowInfoMessage(string message) { Messages.Add("info: " + message); }
        /// <summary>
        /// Answers Confirm for every entity, so a test turns a refusal into consent by changing the
        /// field between two Delete calls.
        /// </summary>
        public bool ShowConfirmDeleteMessege(UiCountry entity) { return Confirm; }
        /// <summary>
        /// Counts every edit form the presenter opens and hands back the scripted EditResult, which
        /// decides whether the list is reloaded.
        /// </summary>
        public EditFormResult ShowEditForm(UiCountry entity) { EditFormsOpened++; return EditResult; }

        /// <summary>
        /// These helpers raise the events directly: with no presenter subscribed the event field is
        /// null and the call throws NullReferenceException.
        /// </summary>
        public void Load() { LoadEntities(this, EventArgs.Empty); }
        public void Delete(UiCountry entity) { DeleteEntity(this, new EventArgs<UiCountry>(entity)); }
        /// <summary>
        /// A null entity is sent as EventArgs&lt;UiCountry&gt;.Empty rather than as a wrapper
        /// around null; the Select test uses this to ask for a new entry.
        /// </summary>
        public void Select(UiCountry entity) { SelectEntity(this, entity == null ? EventArgs<UiCountry>.Empty : new EventArgs<UiCountry>(entity)); }
    }

    /// <summary>
    /// Adds nothing to PresenterBase: it only closes the generic parameters over the fakes, so the
    /// base behaviour is what gets tested.
    /// </summary>
    public class CountryListPresenter : PresenterBase<FakeListView, UiCountryService, UiCountry>
    {
        public CountryListPresenter(FakeListView view, UiCountryService service) : base(view, service) { }
    }

    /// <summary>
    /// Fake edit form. Name stands for the form's only input field, Answer scripts the reply to the
    /// unsaved-changes warning (Cancel by default), and Asked counts how often that warning was
    /// shown.
    /// </summary>
    public class FakeEditView : IEditFormView
    {
        public string Name;
        public string ValidationError;
        /// <summary>
        /// Nullable so that a value the presenter never set stays null, which the tests distinguish
        /// from an explicit false.
        /// </summary>
        public bool? Modified, Cancelled, Reopen;
        public bool Closed, EditMode;
        public DirtyObjectCloseResult Answer = DirtyObjectCloseResult.Cancel;
        public int Asked;

        public bool IsModyfied { set { Modified = value; } }
        public bool CancelClosing { set { Cancelled = value; } }
        /// <summary>
        /// Implemented explicitly so the interface's setter-only Reopen and the public field of the
        /// same name can coexist; the setter stores into the field.
        /// </summary>
        bool IEditFormView.Reopen { set { Reopen = value; } }
        public Guid Id { get; } = Guid.NewGuid();
        /// <summary>
        /// With InvokeRequired false, and with RunAsyncOperation and Invoke running their delegates
        /// at once, all presenter work stays on the test thread and is finished before the next
        /// assert.
        /// </summary>
        public bool InvokeRequired { get { return false; } }
        public void SetEditMode() { EditMode = true; }
        public void Close() { Closed = true; }
        public void DisplayValidationError(string message) { ValidationError = message; }
        public DirtyObjectCloseResult DisplayDirtyObjectWarningMessage() { Asked++; return Answer; }
        public void ShowErrorMessage(string message) { }
        public void ShowInfoMessage(string message) { }
        public void RunAsyncOperation(AsyncProcessDelegate callback) { callback(); }
        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
        public void OnAsyncProcessProgressChanged(string text) { }
        public event EventHandler<EventArgs> AsyncProcessCompleted;
        public event EventHandler<EventArgs<string>> AsyncProcessProgressChanged;
        public event EventHandler<EventArgs> Submit;
        public event EventHandler<EventArgs> Cancel;
        public event EventHandler<EventArgs> SubmitAndCancel;
        public event EventHandler<EventArgs> SubmitAndNew;
        public event EventHandler<EventArgs> BeforeClose;
        public event EventHandler<EventArgs> SetValues;
        public event EventHandler<EventArgs> LoadDictionaries;

        /// <summary>
        /// Raises LoadDictionaries and then SetValues, so the presenter copies the entity into the
        /// view only after its lookup data is loaded.
        /// </summary>
        public void Open() { LoadDictionaries(this, EventArgs.Empty); SetValues(this, EventArgs.Empty); }
        public void PressSubmit() { Submit(this, EventArgs.Empty); }
        public void PressSubmitAndNew() { SubmitAndNew(this, EventArgs.Empty); }
        public void Closing() { BeforeClose(this, EventArgs.Empty); }
    }

    /// <summary>
    /// SetValues copies the entity's Name to the view, and SetProperties copies it back; these two
    /// overrides are the only places the name crosses between form and entity.
    /// </summary>
    public class CountryEditPresenter : EditPresenterBase<FakeEditView, UiCountryService, UiCountry>
    {
        public CountryEditPresenter(FakeEditView view, UiCountryService service, UiCountry entity) : base(view, service, entity) { }
        protected override void SetValues() { View.Name = Entity.Name; }
        protected override void SetProperties() { Entity.Name = View.Name; }
    }

    [Collection("Core store")]
    public class PresenterTests
    {
        /// <summary>
        /// Saves through a throwaway service, so the returned object belongs to a unit of work the
        /// test never uses again; tests reload it by Oid. A non-null index is what marks the entry
        /// as predefined in the delete test.
        /// </summary>
        private static UiCountry Stored(string name, int? index)
        {
            var service = new UiCountryService();
            var country = new UiCountry(service.Session) { Name = name, Index = index };
            service.SaveAndCommit(country);
            return country;
        }

        /// <summary>
        /// Each presenter gets its own service and therefore its own unit of work.
        /// </summary>
        private static CountryListPresenter ListPresenter(FakeListView view)
        {
            return new CountryListPresenter(view, new UiCountryService());
        }

        [Fact]
        public void ListPresenterFillsTheViewWithTheSortedDictionary()
        {
            // Stored in reverse alphabetical order so that sorting becomes visible. Rows left by
            // other tests remain in the shared store, so the check compares the list with its own
            // sorted copy instead of with an exact list.
            Stored("Zambia", null);
            Stored("Albania", null);
            var view = new FakeListView();
            ListPresenter(view);

            view.Load();

            var names = view.Shown.Select(c => c.Name).ToList();
            Assert.Equal(names.OrderBy(n => n).ToList(), names);
            Assert.Contains("Albania", names);
        }

        [Fact]
        public void PredefinedEntryIsNotDeletedAndTheReasonIsShown()
        {
            // Index 1 makes the entry predefined. Deleting it yields exactly one info message and
            // no confirmation question, and the row is still found by a fresh service afterwards.
            var stored = Stored("Predefiniowany", 1);
            var view = new FakeListView();
            ListPresenter(view);
            view.Load();

            // The entity passed in is the instance the view was filled with, which belongs to the
            // presenter's session rather than to the helper's.
            view.Delete(view.Shown.Single(c => c.Oid == stored.Oid));

            Assert.Equal(new[] { "info: Obiekt nie może zostać usunięty, gdyż jest predefiniowanym słownikiem!" }, view.Messages);
            Assert.NotNull(new UiCountryService().GetBy(stored.Oid));
        }

        [Fact]
        public void DeleteNeedsConfirmationThenCommitsAndReloads()
        {
            // With Confirm false the first Delete leaves the row in the store. After Confirm is
            // set to true, the second Delete commits the deletion and reloads the list, so Shown
            // no longer holds the row.
            var stored = Stored("Usuwany", null);
            var view = new FakeListView { Confirm = false };
            ListPresenter(view);
            view.Load();
            var entity = view.Shown.Single(c => c.Oid == stored.Oid);

            view.Delete(entity);
            Assert.NotNull(new UiCountryService().GetBy(stored.Oid));

            view.Confirm = true;
            view.Delete(entity);
            Assert.Null(new UiCountryService().GetBy(stored.Oid));
            Assert.DoesNotContain(view.Shown, c => c.Oid == stored.Oid);
        }

        [Fact]
        public void IgnoredEditFormLeavesTheListAloneAndASavedNewOneReloadsIt()
        {
            var view = new FakeListView();
            ListPresenter(view);

            // With the default EditResult Ignore, one edit form opens and the list is never
            // loaded, so Shown stays null. Refresh makes the presenter load the list after the
            // form.
            view.Select(null);
            Assert.Equal(1, view.EditFormsOpened);
            Assert.Null(view.Shown);

            view.EditResult = EditFormResult.Refresh;
            view.Select(null);
            Assert.NotNull(view.Shown);
        }

        [Fact]
        public void EditPresenterSavesAValidNewEntity()
        {
            var view = new FakeEditView();
            // A null entity makes the presenter work on a new one, so opening the form does not
            // switch it into edit mode.
            var presenter = new CountryEditPresenter(view, new UiCountryService(), null);
            view.Open();
            Assert.False(view.EditMode);

            view.Name = "Estonia";
            // SubmitAndNew with a valid name saves the entity, clears Modified, asks for the form
            // to reopen and closes it. The saved name is then read through an unrelated service.
            view.PressSubmitAndNew();

            Assert.Equal(false, view.Modified);
            Assert.Equal(true, view.Reopen);
            Assert.True(view.Closed);
            Assert.Equal("Estonia", new UiCountryService().GetBy(presenter.Entity.Oid).Name);
        }

        [Fact]
        public void UnchangedFormSavesNothingAndAnInvalidChangeStaysOpen()
        {
            var stored = Stored("Węgry", null);
            var service = new UiCountryService();
            var view = new FakeEditView();
            new CountryEditPresenter(view, service, service.GetBy(stored.Oid));
            view.Open();

            // Submitting an entity that was never changed leaves Modified unset, so nothing was
            // saved.
            view.PressSubmit();
            Assert.Null(view.Modified);

            // An empty name fails Validate. Its message reaches DisplayValidationError, the form
            // neither closes nor asks to reopen, and the stored name keeps its old value.
            view.Name = "";
            view.PressSubmitAndNew();
            Assert.Equal("Podaj nazwę", view.ValidationError);
            Assert.False(view.Closed);
            Assert.Null(view.Reopen);
            Assert.Equal("Węgry", new UiCountryService().GetBy(stored.Oid).Name);
        }

        [Fact]
        public void ClosingAsksOnlyAboutUnsavedChanges()
        {
            // A stored entity opens in edit mode.
            var stored = Stored("Łotwa", null);
            var service = new UiCountryService();
            var view = new FakeEditView();
            new CountryEditPresenter(view, service, service.GetBy(stored.Oid));
            view.Open();
            Assert.True(view.EditMode);

            // An unchanged form closes without the warning.
            view.Closing();
            Assert.Equal(0, view.Asked);

            // After a change the warning appears once, and its default answer Cancel makes the
            // presenter cancel the closing.
            view.Name = "Litwa";
            view.Closing();
            Assert.Equal(1, view.Asked);
            Assert.Equal(true, view.Cancelled);

            // SaveAndClose saves the changed name on closing.
            view.Answer = DirtyObjectCloseResult.SaveAndClose;
            view.Closing();
            Assert.Equal("Litwa", new UiCountryService().GetBy(stored.Oid).Name);
        }

        [Theory]
        [InlineData(DialogResult.OK, EditFormResult.Refresh)]
        [InlineData(DialogResult.Retry, EditFormResult.NewEntity)]
        [InlineData(DialogResult.Cancel, EditFormResult.Ignore)]
        public void DialogResultMapsToTheListAction(DialogResult result, EditFormResult expected)
        {
            // The extension maps OK to Refresh, Retry to NewEntity and Cancel to Ignore, the three
            // actions a list presenter takes after its edit form.
            Assert.Equal(expected, result.ToEditFormResult());
        }
    }
}
