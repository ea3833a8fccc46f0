using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BufferedPainting
{
    /// <summary>
    /// Represents transition between two visual states.
    /// </summary>
    /// <typeparam name="TState">The type of the visual state.</typeparam>
    public class BufferedPaintTransition<TState> : IEquatable<BufferedPaintTransition<TState>>
    {
        /// <summary>
        /// Gets the start visual state of the transition.
        /// </summary>
        public TState FromState { get; private set; }

        /// <summary>
        /// Gets the destination visual state of the transition.
        /// </summary>
        public TState ToState { get; private set; }

        /// <summary>
        /// Gets or sets the duration of the transition animation. Duration is in milliseconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Creates a new instance of the BufferedPaintTransition class.
        /// </summary>
        /// <param name="fromState">The start visual state of the transition.</param>
        /// <param name="toState">The destination visual state of the transition.</param>
        /// <param name="duration">The duration of the transition animation.</param>
        public BufferedPaintTransition(TState fromState, TState toState, int duration)
        {
            FromState = fromState;
            ToState = toState;
            Duration = duration;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is BufferedPaintTransition<TState>)
            {
                return ((IEquatable<BufferedPaintTransition<TState>>)this).Equals((BufferedPaintTransition<TState>)obj);
            }
            // Null or any other type falls to reference equality, so it is never equal here.
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null state hashes as a boxed 0 so it does not throw. Duration is left out to match
            // Equals. A reversed pair (A to B and B to A) gets the same hash, but Equals still
            // tells them apart.
            return ((object)FromState ?? 0).GetHashCode() ^ ((object)ToState ?? 0).GetHashCode();
        }

        /// <summary>
        /// This is an explicit interface member, reachable only through the interface, which is why
        /// the overrides cast to it first.
        /// </summary>
        bool IEquatable<BufferedPaintTransition<TState>>.Equals(BufferedPaintTransition<TState> other)
        {
            // Duration is not compared, so two transitions between the same states with different
            // durations are equal.
            return object.Equals(FromState, other.FromState) && object.Equals(ToState, other.ToState);
        }
    }

    /// <summary>
    /// Represents a trigger acting on visual states and invalidation rectangles.
    /// </summary>
    /// <typeparam name="TState">The type of visual state.</typeparam>
    public class VisualStateTrigger<TState> : IEquatable<VisualStateTrigger<TState>>
    {
        /// <summary>
        /// Gets the type of the trigger.
        /// </summary>
        public VisualStateTriggerTypes Type { get; private set; }

        /// <summary>
        /// Gets the state associated with the trigger.
        /// </summary>
        public TState State { get; private set; }

        /// <summary>
        /// Gets or sets the bounds of the invalidated area after the trigger's action. The default is <see cref="Rectangle.Empty"/>.
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how that invalidated area of the trigger will be anchored to the edges of the parent control. The default is <see cref="AnchorStyles.Left"/> and <see cref="AnchorStyles.Top"/>.
        /// </summary>
        public AnchorStyles Anchor { get; set; }

        /// <summary>
        /// Creates a new instance of the VisualStateTrigger class.
        /// </summary>
        /// <param name="type">The type of the trigger.</param>
        /// <param name="state">The state associated with the trigger.</param>
        /// <param name="bounds">The bounds of the invalidated area.</param>
        /// <param name="anchor">A value indicating how that invalidated area will be anchored to the edges of the parent control.</param>
        public VisualStateTrigger(VisualStateTriggerTypes type, TState state, Rectangle bounds = default, AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Left)
        {
            Type = type;
            State = state;
            Bounds = bounds;
            Anchor = anchor;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is VisualStateTrigger<TState>)
            {
                return ((IEquatable<VisualStateTrigger<TState>>)this).Equals((VisualStateTrigger<TState>)obj);
            }
            return base.Equals(obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Only Type and State are hashed. Bounds and Anchor are settable and excluded, so
            // changing them does not move a trigger within a hashed set.
            return Type.GetHashCode() ^ ((object)State ?? 0).GetHashCode();
        }

        bool IEquatable<VisualStateTrigger<TState>>.Equals(VisualStateTrigger<TState> other)
        {
            // Bounds and Anchor do not take part, so triggers of one type and state compare equal
            // whatever area they invalidate.
            return Type == other.Type && object.Equals(State, other.State);
        }
    }

    /// <summary>
    /// Provides data for the VisualStateBuffer*State* family of events.
    /// </summary>
    /// <typeparam name="TState">The type of the visual state.</typeparam>
    public class BufferedPaintEventArgs<TState> : EventArgs
    {
        /// <summary>
        /// Gets the visual state type.
        /// </summary>
        public TState State { get; private set; }
        /// <summary>
        /// Gets the System.Drawing.Graphics that renders the visual state.
        /// </summary>
        public Graphics Graphics { get; private set; }

        /// <summary>
        /// Creates a new instance of the BufferedPaintEventArgs class.
        /// </summary>
        /// <param name="state">The visual state.</param>
        /// <param name="graphics">The System.Drawing.Graphics that renders the visual state.</param>
        public BufferedPaintEventArgs(TState state, Graphics graphics)
        {
            State = state;
            Graphics = graphics;
        }
    }
}
