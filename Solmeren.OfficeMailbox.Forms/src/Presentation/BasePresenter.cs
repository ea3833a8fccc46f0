/*
 * Holds the view and calls the subclass's Initialize from the constructor, right after View is
 * assigned.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    public abstract class BasePresenter<V> {
        protected abstract void Initialize();

        public V View { get; private set; }

        public BasePresenter(V view) {
            View = view;
            Initialize();
        }
    }
}
