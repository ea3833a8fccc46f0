// Stand-in for DevExpress XtraRichEdit's internal model (index types), written for this project.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraRichEdit.Model
{
    public struct RunIndex : IConvertToInt<RunIndex>, IComparable<RunIndex>
    {
        readonly int value;
        public RunIndex(int value) { this.value = value; }
        public static readonly RunIndex Zero = new RunIndex(0);
        public static readonly RunIndex MinValue = new RunIndex(0);
        public static readonly RunIndex MaxValue = new RunIndex(int.MaxValue);
        public int ToInt() { return value; }
        public int CompareTo(RunIndex other) { return value.CompareTo(other.value); }
        public override bool Equals(object obj) { return obj is RunIndex && ((RunIndex)obj).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
        public static RunIndex operator +(RunIndex a, int b) { return new RunIndex(a.value + b); }
        public static RunIndex operator -(RunIndex a, int b) { return new RunIndex(a.value - b); }
        public static int operator -(RunIndex a, RunIndex b) { return a.value - b.value; }
        public static RunIndex operator ++(RunIndex a) { return new RunIndex(a.value + 1); }
        public static RunIndex operator --(RunIndex a) { return new RunIndex(a.value - 1); }
        public static bool operator ==(RunIndex a, RunIndex b) { return a.value == b.value; }
        public static bool operator !=(RunIndex a, RunIndex b) { return a.value != b.value; }
        public static bool operator <(RunIndex a, RunIndex b) { return a.value < b.value; }
        public static bool operator >(RunIndex a, RunIndex b) { return a.value > b.value; }
        public static bool operator <=(RunIndex a, RunIndex b) { return a.value <= b.value; }
        public static bool operator >=(RunIndex a, RunIndex b) { return a.value >= b.value; }
        internal int Value { get { return value; } }
    }

    public struct ParagraphIndex : IConvertToInt<ParagraphIndex>, IComparable<ParagraphIndex>
    {
        readonly int value;
        public ParagraphIndex(int value) { this.value = value; }
        public static readonly ParagraphIndex Zero = new ParagraphIndex(0);
        public static readonly ParagraphIndex MinValue = new ParagraphIndex(0);
        public static readonly ParagraphIndex MaxValue = new ParagraphIndex(int.MaxValue);
        public int ToInt() { return value; }
        public int CompareTo(ParagraphIndex other) { return value.CompareTo(other.value); }
        public override bool Equals(object obj) { return obj is ParagraphIndex && ((ParagraphIndex)obj).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
        public static ParagraphIndex operator +(ParagraphIndex a, int b) { return new ParagraphIndex(a.value + b); }
        public static ParagraphIndex operator -(ParagraphIndex a, int b) { return new ParagraphIndex(a.value - b); }
        public static int operator -(ParagraphIndex a, ParagraphIndex b) { return a.value - b.value; }
        public static ParagraphIndex operator ++(ParagraphIndex a) { return new ParagraphIndex(a.value + 1); }
        public static ParagraphIndex operator --(ParagraphIndex a) { return new ParagraphIndex(a.value - 1); }
        public static bool operator ==(ParagraphIndex a, ParagraphIndex b) { return a.value == b.value; }
        public static bool operator !=(ParagraphIndex a, ParagraphIndex b) { return a.value != b.value; }
        public static bool operator <(ParagraphIndex a, ParagraphIndex b) { return a.value < b.value; }
        public static bool operator >(ParagraphIndex a, ParagraphIndex b) { return a.value > b.value; }
        public static bool operator <=(ParagraphIndex a, ParagraphIndex b) { return a.value <= b.value; }
        public static bool operator >=(ParagraphIndex a, ParagraphIndex b) { return a.value >= b.value; }
        internal int Value { get { return value; } }
    }

    public struct SectionIndex : IConvertToInt<SectionIndex>, IComparable<SectionIndex>
    {
        readonly int value;
        public SectionIndex(int value) { this.value = value; }
        public static readonly SectionIndex Zero = new SectionIndex(0);
        public static readonly SectionIndex MinValue = new SectionIndex(0);
        public static readonly SectionIndex MaxValue = new SectionIndex(int.MaxValue);
        public int ToInt() { return value; }
        public int CompareTo(SectionIndex other) { return value.CompareTo(other.value); }
        public override bool Equals(object obj) { return obj is SectionIndex && ((SectionIndex)obj).value == value; }
        public override int GetHashCode() { return value; }
        public override string ToString() { return value.ToString(); }
        public static SectionIndex operator +(SectionIndex a, int b) { return new SectionIndex(a.value + b); }
        public static SectionIndex operator -(SectionIndex a, int b) { return new SectionIndex(a.value - b); }
        public static int operator -(SectionIndex a, SectionIndex b) { return a.value - b.value; }
        public static SectionIndex operator ++(SectionIndex a) { return new SectionIndex(a.value + 1); }
        public static SectionIndex operator --(SectionIndex a) { return new SectionIndex(a.value - 1); }
        public static bool operator ==(SectionIndex a, SectionIndex b) { return a.value == b.value; }
        public static bool operator !=(SectionIndex a, SectionIndex b) { return a.value != b.value; }
        public static bool operator <(SectionIndex a, SectionIndex b) { return a.value < b.value; }
        public static bool operator >(SectionIndex a, SectionIndex b) { return a.value > b.value; }
        public static bool operator <=(SectionIndex a, SectionIndex b) { return a.value <= b.value; }
        public static bool operator >=(SectionIndex a, SectionIndex b) { return a.value >= b.value; }
        internal int Value { get { return value; } }
    }
}
